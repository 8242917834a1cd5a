/*
 * Batch dialog that applies one command sequence to many wave files. The user lists source files,
 * optionally picks an output folder, and sets a name template in which %filename% stands for each
 * source name. Start walks the list in order. For each file it reads the file into one shared
 * WaveData object, runs commands_ over it, builds the output path, asks before overwriting, and
 * writes. Cancel only raises a flag, which the loop checks before each file while DoEvents keeps
 * the window responsive.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    public partial class frmBatch : Form
    {
        /// <summary>
        /// Sequence run on every file. The constructor leaves it empty until a caller assigns
        /// Commands.
        /// </summary>
        private WaveCutterCommandCollection commands_;
        /// <summary>
        /// Set by Cancel and reset when Start is clicked. It is only checked before a file begins,
        /// so the file being processed finishes.
        /// </summary>
        private bool cancelp_;

        //constractor
        public frmBatch()
        {
            this.InitializeComponent();
            this.commands_ = new WaveCutterCommandCollection();
            this.cancelp_ = false;
        }

        /// <summary>
        /// Commands for wavefunction
        /// </summary>
        public WaveCutterCommandCollection Commands
        {
            get { return this.commands_; }
            set { this.commands_ = value; }
        }

        /// <summary>
        /// Add message to information box
        /// </summary>
        /// <param name="msg">message</param>
        private void AddInfo(string msg)
        {
            // Caps the log: with 2000 lines nothing is removed and the new line makes 2001; on the
            // next call one line is dropped first, so the count stays at 2001.
            while (this.lstInfo.Items.Count > 2000)
            {
                this.lstInfo.Items.RemoveAt(0);
            }
            string m = "[" + DateTime.Now.ToString("G") + "] ";
            this.lstInfo.Items.Add(m + msg);
            // Selecting the newest line scrolls it into view. Refresh repaints at once because the
            // batch loop runs on the UI thread.
            this.lstInfo.SetSelected(this.lstInfo.Items.Count - 1, true);
            this.lstInfo.Refresh();
        }

        /// <summary>
        /// Cancel button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.cancelp_ = true;
        }

        /// <summary>
        /// Select file button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            // The list is emptied before the dialog opens, so cancelling the dialog leaves no
            // files selected.
            this.lstFileName.Items.Clear();
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".wav";
            dlg.Multiselect = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (string f in dlg.FileNames)
                {
                    this.lstFileName.Items.Add(f);
                }
            }
        }

        private void btnFolderSelect_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.ShowNewFolderButton = true;
            dlg.SelectedPath = this.txtFolderName.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtFolderName.Text = dlg.SelectedPath;
            }

        }

        /// <summary>
        /// start button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // These stay disabled while DoEvents runs during the loop, so a second batch can't
                // start. Cancel and the folder button stay enabled.
                this.btnStart.Enabled = false;
                this.btnFileSelect.Enabled = false;

                this.AddInfo("Starting process...");

                //get infomations
                WaveData data = new WaveData();
                this.cancelp_ = false;

                for (int i = 0; i < this.lstFileName.Items.Count; i++)
                {
                    // Handles pending clicks, including Cancel, before the flag is checked.
                    System.Windows.Forms.Application.DoEvents();
                    if (this.cancelp_)
                    {
                        this.AddInfo("> Canceled.");
                        break;
                    }
                    this.lstFileName.SetSelected(i, true);
                    string file = this.lstFileName.Items[i].ToString();
                    this.AddInfo("file name: " + file);
                    this.AddInfo("processing...");

                    //wavefunction
                    data.ReadFromFile(file);
                    this.commands_.RunCommandSequence(data);

                    //file name
                    string folder = this.txtFolderName.Text.Trim();
                    // With no folder given, output goes to the source file's directory;
                    // "C:\in\a.wav" gives "C:\in".
                    if (folder.Equals("") && file.LastIndexOf(Path.DirectorySeparatorChar) > 0)
                    {
                        folder = file.Substring(0, file.LastIndexOf(Path.DirectorySeparatorChar));
                    }
                    // Adds a trailing backslash: "C:\out" becomes "C:\out\".
                    if (!folder.Substring(folder.Length-1).Equals("\\"))
                    {
                        folder += "\\"; //add folder separate
                    }

                    string src = this.txtFileName.Text;
                    if (file.LastIndexOf(Path.DirectorySeparatorChar) > 0)
                    {
                        // Keeps only the source file's name: "C:\in\a.wav" becomes "a.wav".
                        file = file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar)+1);
                    }
                    // Template "cut_%filename%" gives "cut_a.wav". The default "%filename%" keeps
                    // the name, so with no folder the output path is the source file itself and
                    // the overwrite prompt appears.
                    src = src.Replace("%filename%", file);

                    string writefile = folder + src;
                    this.AddInfo("> write to: " + writefile);

                    if (File.Exists(writefile))
                    {
                        if (MessageBox.Show(writefile + "\nfile exist.\nover write this file?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            this.AddInfo("> file exist.");
                            this.AddInfo("> don't write the file.");
                            // Answering No skips writing this file only, and the loop goes on to
                            // the next file.
                            continue;
                        }
                    }

                    data.WriteData(writefile);
                    this.AddInfo("> done.");
                }
                this.AddInfo("process completed.");
            }
            catch (Exception ex)
            {
                // Any exception ends the whole batch, and later files in the list are not
                // processed.
                MessageBox.Show("(frmBatch.btnStart_Click(sender, e))\n[" + ex.Source + "]" + ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Start and file selection are enabled again whether the batch completes, is
                // canceled or fails.
                this.btnStart.Enabled = true;
                this.btnFileSelect.Enabled = true;
            }
        }

        private void frmBatch_Load(object sender, EventArgs e)
        {
            // Title is the product name followed by "[Batch]".
            this.Text = System.Windows.Forms.Application.ProductName + "[Batch]";
        }


    }
}
