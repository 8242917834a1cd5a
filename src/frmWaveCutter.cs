/*
 * Loads a WAV file into one shared WaveData object, lists its header fields and draws its waveform
 * on picGraph, and lets the user drag a horizontal selection across that waveform. Edit buttons
 * and keys run operations on the same WaveData. Most operations first go through AddCommand, which
 * copies the current threshold and channel settings into the WaveData and records them in
 * commands_. The grid mirrors commands_, and the recorded sequence can be replayed on the loaded
 * file (Ctrl+R or the test button) or handed to frmBatch. Playback and saving both turn the pixel
 * selection into sample indexes and write either that range or the whole data.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using CYTAFEN.Devel.Application.WaveCutter;

namespace CYTAFEN.Devel.Application.WaveCutter {
    using Application = System.Windows.Forms.Application;

    public partial class frmWaveCutter : Form {

        /// <summary>
        /// The one WaveData instance that drawing, editing, writing and playback all use. ReadData
        /// clears and refills it rather than replacing it, so the reference never changes for the
        /// life of the form.
        /// </summary>
        private WaveData waveData_;
        /// <summary>
        /// Operations recorded by AddCommand, each with the parameter values in force when it ran.
        /// SetCommandList keeps grdCommand in the same order, RunCommandSequence replays the list,
        /// and btnBatch_Click passes it to frmBatch.
        /// </summary>
        private WaveCutterCommandCollection commands_;
        /// <summary>
        /// A single player reused by every PlaySound call; its LoadCompleted event is subscribed
        /// once in the constructor.
        /// </summary>
        private System.Media.SoundPlayer player;
        /// <summary>
        /// Point where the left button went down on picGraph; together with mouseX2_/mouseY2_ (the
        /// latest drag point) it defines the selection. These are raw pixel values that may lie
        /// outside the control or in either order, so GetSelectedRect, CutRegion and BeSilentRegion
        /// sort and, where needed, clamp them.
        /// </summary>
        private int mouseX1_, mouseY1_;
        private int mouseX2_, mouseY2_;

        /// <summary>
        /// Column indexes into grdCommand; they must match the order of the designer's
        /// Columns.AddRange, which SetCommandList relies on.
        /// </summary>
        private const int COL_COMMAND = 0;
        private const int COL_VOLUMETHRESHOLD = 1;
        private const int COL_TIMETHRESHOLD = 2;
        private const int COL_NOISETHRESHOLD = 3;
        private const int COL_BLANKTIME = 4;

        /// <summary>
        /// InitializeComponent must run first because the handlers and fields below use the
        /// designer-created controls.
        /// </summary>
        public frmWaveCutter() {
            InitializeComponent();

            this.waveData_ = new WaveData();
            this.commands_ = new WaveCutterCommandCollection();
            this.player = new System.Media.SoundPlayer();
            this.player.LoadCompleted +=new System.ComponentModel.AsyncCompletedEventHandler(player_LoadCompleted);
            // Starting every coordinate at zero gives a zero-width selection, so WriteWaveData and
            // PlaySound use the whole data until the user drags.
            this.mouseX1_ = this.mouseY1_ = this.mouseX2_ = this.mouseY2_ = 0;
        }

        private void frmWaveCutter_Load(object sender, EventArgs e) {
            // Title becomes the assembly's product name and version joined by an underscore.
            this.Text = Application.ProductName + "_" + Application.ProductVersion;
        }

        private void btnOpenFile_Click(object sender, EventArgs e) {
            //ファイルを開く (OpenFileDialog)
            OpenFileDialog ofd = new OpenFileDialog();

            // The dialog opens at the current input path; on OK the file is read at once and the
            // graph repainted, the same steps as the read button.
            ofd.DefaultExt = ".wav";
            ofd.Multiselect = false;
            ofd.FileName = this.txtFileName.Text;
            if (ofd.ShowDialog() == DialogResult.OK) {
                //OKボタンがクリックされたとき
                this.txtFileName.Text = ofd.FileName;
                this.Cursor = Cursors.WaitCursor;
                this.ReadData(this.waveData_);
                this.picGraph.Invalidate();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Only picks the output name; nothing is written until WriteWaveData runs from the write
        /// button or Ctrl+S.
        /// </summary>
        private void btnSaveFile_Click(object sender, EventArgs e) {
            //ファイルを保存する（SaveFileDialog)
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = ".wav";
            sfd.FileName = this.txtSaveFileName.Text;
            if (sfd.ShowDialog() == DialogResult.OK) {
                //OKボタンがクリックされたとき
                this.txtSaveFileName.Text = sfd.FileName;
            }
        }

        private void btnReadData_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            this.ReadData(this.waveData_);
            this.picGraph.Invalidate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clears the shared data before reading, so a failed read leaves it empty while lstInfo
        /// and cmbMono keep their old contents. Exceptions are shown in a warning box, and the
        /// finally block always restores the cursor.
        /// </summary>
        private void ReadData(WaveData waveData) {
            try {
                this.Cursor = Cursors.WaitCursor;
                waveData.Clear();
                if (waveData.ReadFromFile(this.txtFileName.Text)) {
                    this.ShowFileInfo(waveData);
                    this.cmbMono.Items.Clear();
                    // Mono files leave cmbMono with no items and SelectedIndex -1, so
                    // ConvertToMono returns early and AddCommand records channel -1.
                    if (waveData.FmtChunk.Channels > 1) {
                        this.cmbMono.Items.Add("0:Mix");
                        // Entries are numbered from 1 after the "0:Mix" entry, so each item's
                        // index equals its number prefix. Only channels 1 to 5 get names; a
                        // 6-channel file adds "6:" with nothing after it.
                        for (int i = 1; i <= waveData.FmtChunk.Channels; i++) {
                            string defaultChannel = "";
                            switch (i) {
                                case 1:
                                    defaultChannel = "Front Left";
                                    break;
                                case 2:
                                    defaultChannel = "Front Right";
                                    break;
                                case 3:
                                    defaultChannel = "Front Center";
                                    break;
                                case 4:
                                    defaultChannel = "Back Left";
                                    break;
                                case 5:
                                    defaultChannel = "Back Right";
                                    break;
                                default:
                                    break;
                            }
                            this.cmbMono.Items.Add(i.ToString() + ":" + defaultChannel);
                        }
                        // Mix is the default; AddCommand stores this index as the channel, so 0
                        // means mix and n means channel n.
                        this.cmbMono.SelectedIndex = 0;
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.ReadData)\n[" 
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds lstInfo from scratch. Both the header's file size and GetSize's computed size
        /// are listed so a mismatch is visible, and each data chunk shows its header size next to
        /// the real length of its byte array.
        /// </summary>
        private void ShowFileInfo(WaveData waveData) {
            this.lstInfo.Items.Clear();
            this.lstInfo.Items.Add("file format ID: " + waveData.FileFormatIDString);
            this.lstInfo.Items.Add("file size(byte): " + waveData.FileSize.ToString());
            this.lstInfo.Items.Add("calculated file size(byte): " + waveData.GetSize().ToString());
            this.lstInfo.Items.Add("data format ID: " + waveData.DataFormatIDString);
            this.lstInfo.Items.Add("fmt chunk ID: " + waveData.FmtChunk.ChunkIDString);
            this.lstInfo.Items.Add("fmt chunk size(byte): " + waveData.FmtChunk.ChunkSize.ToString());
            this.lstInfo.Items.Add("compression code: " + waveData.FmtChunk.FormatID.ToString());
            this.lstInfo.Items.Add("channels: " + waveData.FmtChunk.Channels.ToString());
            this.lstInfo.Items.Add("sample/sec: " + waveData.FmtChunk.SamplesPerSec.ToString());
            this.lstInfo.Items.Add("bytes/sec: " + waveData.FmtChunk.BytesPerSec.ToString());
            this.lstInfo.Items.Add("block alignment(byte): " + waveData.FmtChunk.BlockAlign.ToString());
            this.lstInfo.Items.Add("bits/sample: " + waveData.FmtChunk.BitsPerSample.ToString());
            this.lstInfo.Items.Add("ExSize(byte): " + waveData.FmtChunk.ExSize.ToString());
            foreach (WaveDataChunk wdc in waveData.DataChunks.Datas) {
                this.lstInfo.Items.Add("chunk ID: " + wdc.DataIDString);
                this.lstInfo.Items.Add("chunk header data size(byte): " + wdc.DataSize.ToString());
                this.lstInfo.Items.Add("data size(byte): " + wdc.ByteDatas.Length.ToString());
            }
        }

        /// <summary>
        /// Only queues a repaint; the drawing itself happens in picGraph_Paint through DrawWave.
        /// </summary>
        private void btnRedraw_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            this.picGraph.Invalidate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies the four numeric settings into waveData_ before drawing, so the graph reflects
        /// the current thresholds even when no command has run. The settings go to waveData_, not
        /// the parameter; the only caller passes that same object. The channel is not copied here.
        /// </summary>
        private void DrawWave(Graphics g, WaveData waveData) {
            try {
                this.Cursor = Cursors.WaitCursor;
                Rectangle rectSelected = this.GetSelectedRect();
                this.waveData_.VolumeThreshold = (float)this.nudVolumeThreshold.Value;
                this.waveData_.TimeThreshold = (int)this.nudTimeThreshold.Value;
                this.waveData_.BlankTime = (int)this.nudBlankTime.Value;
                this.waveData_.NoiseThreshold = (float)this.nudNoiseThreshold.Value;
                waveData.DrawWaveform(g, rectSelected);
            } catch (Exception ex) {
                System.Windows.Forms.MessageBox.Show("(frmWaveCutter.DrawWave)\n[" + ex.Source + "]" + ex.Message, "WaveCutter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            } finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Does nothing when the output name is blank or whitespace. A selection wider than 0 px is
        /// mapped to sample indexes using the picture's client width as the scale; otherwise the
        /// whole data is written. lstInfo is refreshed afterwards.
        /// </summary>
        private void WriteWaveData() {
            try {
                if (this.txtSaveFileName.Text.Trim().Length > 0) {
                    this.Cursor = Cursors.WaitCursor;
                    Rectangle rectSelected = this.GetSelectedRect();
                    // Example: press at x=120 and drag to x=40. GetSelectedRect gives Left 40 and
                    // Width 80, so 40 and 120 are the pixel edges converted below.
                    if (rectSelected.Width > 0) {
                        int max = this.waveData_.DataChunks.GetChannelDataCount();
                        int from = 0;
                        // Defaults cover the case where a mapping call returns an empty array:
                        // from stays 0 and to stays at the full channel data count.
                        int to = max;
                        int[] indeces = this.waveData_.DataChunks.GetChannelDataIndexFromX(max, this.picGraph.ClientRectangle.Width, rectSelected.Left);
                        if (indeces.Length > 0) {
                            from = indeces[0];
                        }
                        // The start index comes from element 0 of the left edge's result and the
                        // end index from element 1 of the right edge's result.
                        indeces = this.waveData_.GetChannelDataIndexFromX(max, this.picGraph.ClientRectangle.Width, rectSelected.Left + rectSelected.Width);
                        if (indeces.Length > 0) {
                            to = indeces[1];
                        }
                        this.waveData_.WriteData(this.txtSaveFileName.Text, from, to);
                    } else {
                        this.waveData_.WriteData(this.txtSaveFileName.Text);
                    }
                    this.ShowFileInfo(this.waveData_);
                }
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.WriteWaveData)\n[" 
                    + ex.Source + "]" + ex.Message,
                    "WaveCutter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// After the waveform, overlays the raw drag coordinates in the top-left corner in blue at
        /// alpha 128 (half transparent), so the selection endpoints can be read while dragging.
        /// </summary>
        private void picGraph_Paint(object sender, PaintEventArgs e) {
            //描画時の予約イベントハンドラにCPU負荷大きい処理を記述すると描画スピードが低下するので注意
            this.DrawWave(e.Graphics, this.waveData_);
            // The using blocks dispose the font and brush after each paint, so no GDI objects pile
            // up across repaints.
            using (Font font = new Font("Arial", 10))
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, 0, 0, 255))) {
                e.Graphics.DrawString("("
                    + this.mouseX1_.ToString() + ", " + this.mouseY1_.ToString()
                    + ") (" + this.mouseX2_.ToString() + ", " + this.mouseY2_.ToString()
                    + ") ", font, brush, 0, 0);
            }
        }

        private void btnClearNoise_Click(object sender, EventArgs e) {
            this.ReduceNoise();
        }
        private void frmWaveCutter_Paint(object sender, PaintEventArgs e) {
        }

        /// <summary>
        /// Marker operations are not passed to AddCommand, so they are never recorded or replayed.
        /// </summary>
        private void ClearMarker() {
            this.Cursor = Cursors.WaitCursor;
            this.waveData_.ClearMarker();
            this.picGraph.Invalidate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Acts on the markers toggled by left clicks in picGraph_MouseDown. Focus goes back to
        /// picGraph so that the form's key handler sees picGraph, not a button or the grid, as
        /// ActiveControl.
        /// </summary>
        private void RemoveSelectedMarker() {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.waveData_.RemoveSelectedMarker();
                this.picGraph.Invalidate();
                this.picGraph.Focus();
            } catch (Exception ex) {
                System.Windows.Forms.MessageBox.Show("(frmWaveCutter.RemoveSelectedMarker)\n[" + ex.Source + "]" + ex.Message, "WaveCutter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            } finally {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// AddCommand runs before the operation, so it both pushes the current settings into
        /// waveData_ and records the command. The command stays recorded even if the operation then
        /// throws. The finally block repaints whether or not the operation succeeded.
        /// </summary>
        private void ReduceNoise() {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.AddCommand(WaveCutterCommand.Commands.ReduceNoise);
                this.waveData_.ReduceNoise();
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.ReduceNoise())\n["
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.picGraph.Invalidate();
                this.picGraph.Focus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clamps both x values to the range 0 to the client width, then orders them. Example with
        /// width 368: mouseX1_=400 and mouseX2_=-10 become 368 and 0, then swap to 0 and 368.
        /// Region cuts are not recorded as commands, so a replay does not repeat them.
        /// </summary>
        private void CutRegion() {
            int mouseX1, mouseX2;
            mouseX1 = this.mouseX1_ < 0 ? 0 :
                this.mouseX1_ > this.picGraph.ClientRectangle.Width ? this.picGraph.ClientRectangle.Width : this.mouseX1_;
            mouseX2 = this.mouseX2_ < 0 ? 0 :
                this.mouseX2_ > this.picGraph.ClientRectangle.Width ? this.picGraph.ClientRectangle.Width : this.mouseX2_;
            if (mouseX1 > mouseX2) {
                int tmp = mouseX1;
                mouseX1 = mouseX2;
                mouseX2 = tmp;
            }
            this.Cursor = Cursors.WaitCursor;
            try {
                this.waveData_.CutRegion(this.picGraph.ClientRectangle.Width, mouseX1, mouseX2);
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.CutRegion())\n["
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.picGraph.Invalidate();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same record-then-run pattern as ReduceNoise, using the Split command.
        /// </summary>
        private void SplitSound() {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.AddCommand(WaveCutterCommand.Commands.Split);
                this.waveData_.SplitSound();
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.SplitSound())\n["
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.picGraph.Invalidate();
                this.picGraph.Focus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The first character of the combo text only serves as a guard: empty text returns before
        /// anything is recorded. The channel actually used reaches waveData_ through AddCommand,
        /// which reads SelectedIndex, not this character.
        /// </summary>
        private void ConvertToMono() {
            string channel = this.cmbMono.Text.Length > 0 ? this.cmbMono.Text.Substring(0, 1) : "";
            if (channel.Length < 1) { return; }
            try {
                this.Cursor = Cursors.WaitCursor;
                this.AddCommand(WaveCutterCommand.Commands.ConvertToMonophonic);
                this.waveData_.ConvertToMonophonic();
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.ConvertToMonophonic())\n["
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                // lstInfo is rebuilt in finally so the listed header matches the data after the
                // conversion attempt, whether or not it threw.
                this.ShowFileInfo(this.waveData_);
                this.picGraph.Invalidate();
                this.picGraph.Focus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The Maximize button's handler; it records the Normalize command and then calls Normailze
        /// on the data.
        /// </summary>
        private void MaximizeVolume() {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.AddCommand(WaveCutterCommand.Commands.Normalize);
                this.waveData_.Normailze();
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.MaximizeVolume())\n["
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.picGraph.Invalidate();
                this.picGraph.Focus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Bound to the "Clipping" button. Here AddCommand runs before the try, so only the
        /// ClipSound call itself is covered by the message box handler.
        /// </summary>
        private void ClipSound() {
            this.Cursor = Cursors.WaitCursor;
            this.AddCommand(WaveCutterCommand.Commands.ClipSound);
            try {
                this.waveData_.ClipSound();
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.ClipSound())\n["
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.picGraph.Invalidate();
                this.picGraph.Focus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same structure as ClipSound: the command is recorded outside the try, then AddSilence
        /// runs inside it.
        /// </summary>
        private void AddSilence() {
            this.Cursor = Cursors.WaitCursor;
            this.AddCommand(WaveCutterCommand.Commands.AddSilence);
            try {
                this.waveData_.AddSilence();
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.AddSilence())\n["
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.picGraph.Invalidate();
                this.picGraph.Focus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shift+Delete counterpart of CutRegion, with the same clamping and ordering of the drag
        /// points. It is not recorded as a command.
        /// </summary>
        private void BeSilentRegion() {
            int mouseX1, mouseX2;
            mouseX1 = this.mouseX1_ < 0 ? 0 :
                this.mouseX1_ > this.picGraph.ClientRectangle.Width ? this.picGraph.ClientRectangle.Width : this.mouseX1_;
            mouseX2 = this.mouseX2_ < 0 ? 0 :
                this.mouseX2_ > this.picGraph.ClientRectangle.Width ? this.picGraph.ClientRectangle.Width : this.mouseX2_;
            if (mouseX1 > mouseX2) {
                int tmp = mouseX1;
                mouseX1 = mouseX2;
                mouseX2 = tmp;
            }
            this.Cursor = Cursors.WaitCursor;
            try {
                this.waveData_.BeSilentRegion(this.picGraph.ClientRectangle.Width, mouseX1, mouseX2);
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.BeSilentRegion())\n["
                    + ex.Source + "]" + ex.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.picGraph.Invalidate();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns when there is no channel data. Otherwise it writes the selected range, or
        /// everything, to a temporary WAV file, plays it and deletes it. The selection must be
        /// wider than 1 px here, whereas WriteWaveData only needs a width above 0.
        /// </summary>
        private void PlaySound() {
            if (this.waveData_.DataChunks.ChannelDatas.Length <= 0) {
                return;
            }

            // A fixed name in the temp folder (GetTempPath ends with a separator), so every call
            // overwrites and then deletes the same file.
            string path = Path.GetTempPath() + Application.ProductName + ".wav";
            FileInfo fi = null;
            try {
                int max = this.waveData_.DataChunks.GetChannelDataCount();
                int from = 0;
                int to = this.waveData_.DataChunks.GetChannelDataCount();
                Rectangle rectSelected = this.GetSelectedRect();
                if (rectSelected.Width > 1) {
                    int[] indeces = this.waveData_.GetChannelDataIndexFromX(max, this.picGraph.ClientRectangle.Width, rectSelected.Left);
                    if (indeces.Length > 0) {
                        from = indeces[0];
                    }
                    indeces = this.waveData_.GetChannelDataIndexFromX(max, this.picGraph.ClientRectangle.Width, rectSelected.Left + rectSelected.Width);
                    if (indeces.Length > 0) {
                        to = indeces[1];
                    }
                }

                this.waveData_.WriteData(path, from, to);

                fi = new FileInfo(path);
                // FileInfo caches attributes, so Refresh is needed on each pass; DoEvents keeps
                // the window processing messages while it waits.
                while (fi.IsReadOnly) {
                    Application.DoEvents();
                    fi.Refresh();
                }

                this.player.SoundLocation = path;
                this.player.Load();
                // Keeps pumping messages until the player reports IsLoadCompleted.
                while(!this.player.IsLoadCompleted) {
                    Application.DoEvents();
                }
                // PlaySync blocks the UI thread until playback ends, so the finally block deletes
                // the file only after it has played.
                this.player.PlaySync();
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.PlaySound)\n["
                    + ex.Source + "]" + ex.Message,
                    "WaveCutter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                // fi is still null when an exception comes before the FileInfo exists, such as a
                // failure in WriteData; then no delete is attempted.
                if (fi != null) {
                    while (fi.IsReadOnly) {
                        Application.DoEvents();
                        fi.Refresh();
                    }
                    File.Delete(path);
                }
            }
        }

        /// <summary>
        /// Only writes "LoadCompleted" to the console; playback does not depend on this handler.
        /// </summary>
        private void player_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e) {
            string msg = string.Format("LoadCompleted");
            Console.WriteLine("{0}", msg);
        }

        /// <summary>
        /// Each left press starts a new selection by collapsing both points onto the click, giving
        /// a zero-width selection, and toggles the marker at that point. Other buttons are ignored.
        /// </summary>
        private void picGraph_MouseDown(object sender, MouseEventArgs e) {
            //マウスが押されたときは前回の位置を破棄
            switch (e.Button) {
                case MouseButtons.Left:
                    this.mouseX1_ = e.X;
                    this.mouseY1_ = e.Y;
                    this.mouseX2_ = this.mouseX1_;
                    this.mouseY2_ = this.mouseY1_;
                    this.waveData_.ToggleMarkerSelected(this.mouseX1_, this.mouseY1_);
                    this.picGraph.Invalidate();
                    this.picGraph.Focus();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only left-button drags move the second point; every move repaints so the overlay text
        /// and selection follow the mouse.
        /// </summary>
        private void picGraph_MouseMove(object sender, MouseEventArgs e) {
            switch (e.Button) {
                case MouseButtons.Left:
                    this.mouseX2_ = e.X;
                    this.mouseY2_ = e.Y;
                    this.picGraph.Invalidate();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Release does nothing, so the selection made by the drag stays until the next left press.
        /// </summary>
        private void picGraph_MouseUp(object sender, MouseEventArgs e) {
            switch (e.Button) {
                case MouseButtons.Left:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Repaints because DrawWave reads this value. The other three value-changed handlers are
        /// empty, so their new values take effect on the next repaint or AddCommand.
        /// </summary>
        private void nudVolumeThreshold_ValueChanged(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            this.picGraph.Invalidate();
            this.Cursor = Cursors.Default;
        }

        private void nudTimeThreshold_ValueChanged(object sender, EventArgs e) {
        }

        private void nudNoiseThreshold_ValueChanged(object sender, EventArgs e) {
        }

        private void nudBlankTime_ValueChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Builds a column that always spans the full client height, between the two x values in
        /// ascending order. Example: x 200 and 50 with height 226 give Location (50,0) and Size
        /// (150,226). The x values are not clamped, so a drag past the edge yields a rectangle that
        /// extends outside the control.
        /// </summary>
        private Rectangle GetSelectedRect() {
            Rectangle rectSelected = new Rectangle();
            int x1, y1, x2, y2;
            x1 = this.mouseX1_;
            y1 = 0;
            x2 = this.mouseX2_;
            y2 = this.picGraph.ClientRectangle.Height;
            if (x1 > x2) {
                x1 = this.mouseX2_;
                x2 = this.mouseX1_;
            }
            if (y1 > y2) {
                y1 = this.mouseY2_;
                y2 = this.mouseY1_;
            }
            rectSelected.Location = new Point(x1, y1);
            rectSelected.Size = new Size(x2 - x1, y2 - y1);
            return rectSelected;
        }

        /// <summary>
        /// Focus returns to picGraph so a later Space goes to playback rather than clicking this
        /// button again.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e) {
            this.PlaySound();
            this.picGraph.Focus();
        }

        private void btnWriteData_Click(object sender, EventArgs e) {
            this.WriteWaveData();
        }

        private void picGraph_Click(object sender, EventArgs e) {
        }

        private void btnNormailze_Click(object sender, EventArgs e) {
            this.MaximizeVolume();
        }

        private void btnDeleteSilence_Click(object sender, EventArgs e) {
            this.ClipSound();
        }

        private void btnAddSilence_Click(object sender, EventArgs e) {
            this.AddSilence();
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control. Every key press is
        /// suppressed first and allowed again only where the key is meant to pass through. Plain
        /// Delete cuts the selection and Shift+Delete silences it; other modifier combinations are
        /// swallowed.
        /// </summary>
        private void frmWaveCutter_KeyDown(object sender, KeyEventArgs e) {
            try {
                e.SuppressKeyPress = true;
                switch (e.KeyCode) {
                    case Keys.Delete:
                        // While the grid is active, Delete is allowed through so
                        // grdCommand_KeyDown can remove a command instead of cutting audio.
                        if (this.ActiveControl.Equals(this.grdCommand)) {
                            e.SuppressKeyPress = false;
                            break;
                        }

                        if (!e.Shift & !e.Control & !e.Alt) {
                            this.CutRegion();
                            break;
                        }

                        if (e.Shift & !e.Control & !e.Alt) {
                            this.BeSilentRegion();
                            break;
                        }
                        break;
                    case Keys.Space:
                        // This is an exact type comparison, so controls derived from Button do not
                        // count. On a button the key press is allowed through and PlaySound still
                        // runs; elsewhere any modifier skips playback.
                        if (this.ActiveControl.GetType().Equals(typeof(Button))) {
                            e.SuppressKeyPress = false;
                        } else if (e.Shift || e.Control || e.Alt) {
                            break;
                        }
                        this.PlaySound();
                        break;
                    case Keys.R:
                        // Ctrl+R alone replays the recorded commands and Ctrl+S alone saves; any
                        // other modifier mix lets the key through.
                        if (!e.Shift & e.Control & !e.Alt) {
                            this.RunCommandSequence();
                            break;
                        }
                        e.SuppressKeyPress = false;
                        break;
                    case Keys.S:
                        if (!e.Shift & e.Control & !e.Alt) {
                            this.WriteWaveData();
                            break;
                        }
                        e.SuppressKeyPress = false;
                        break;
                    default:
                        e.SuppressKeyPress = false;
                        break;
                }
            } catch (Exception ex) {
                System.Windows.Forms.MessageBox.Show("(frmWaveCutter.frmWaveCutter_KeyDown)\n[" + ex.Source + "]" + ex.Message, "WaveCutter",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Replays the recorded commands on the currently loaded data, for example after picking
        /// the next file from the folder list.
        /// </summary>
        private void RunCommandSequence() {
            try {
                this.Cursor = Cursors.WaitCursor;
                this.commands_.RunCommandSequence(this.waveData_);
                this.picGraph.Invalidate();
                this.picGraph.Focus();
            } catch (Exception ex) {
                MessageBox.Show("(frmWaveCutter.RunCommandSequence)\n["
                    + ex.Source + "]" + ex.Message,
                    "WaveCutter",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// The stored values are read back from waveData_ after the casts, so each command records
        /// exactly what the operation will use. For example, a time threshold of 20 becomes int 20
        /// and a volume of 0.1 becomes a float. The channel is the combo's SelectedIndex, which is
        /// -1 when it has no selection.
        /// </summary>
        private void AddCommand(WaveCutterCommand.Commands command) {
            this.waveData_.VolumeThreshold = (float)this.nudVolumeThreshold.Value;
            this.waveData_.TimeThreshold = (int)this.nudTimeThreshold.Value;
            this.waveData_.NoiseThreshold = (float)this.nudNoiseThreshold.Value;
            this.waveData_.BlankTime = (int)this.nudBlankTime.Value;
            this.waveData_.Channel = this.cmbMono.SelectedIndex;
            this.commands_.Add(command,
                this.waveData_.VolumeThreshold, this.waveData_.TimeThreshold, this.waveData_.NoiseThreshold, this.waveData_.BlankTime, this.waveData_.Channel);
            this.SetCommandList();
        }

        private void btnTest_Click(object sender, EventArgs e) {
            this.RunCommandSequence();
            this.picGraph.Focus();
        }

        private void btnSplit_Click(object sender, EventArgs e) {
            this.SplitSound();
        }

        /// <summary>
        /// Assigns this form's commands_ to frmBatch.Commands and shows the batch dialog modally.
        /// </summary>
        private void btnBatch_Click(object sender, EventArgs e) {
            frmBatch frmbatch = new frmBatch();
            frmbatch.Commands = this.commands_;
            frmbatch.ShowDialog();
            this.picGraph.Focus();
        }

        /// <summary>
        /// Setting RowCount to 0 empties the grid; rows are then rebuilt in collection order, so
        /// row index equals command index, which grdCommand_KeyDown relies on for RemoveAt. The
        /// channel is recorded but not shown in the grid.
        /// </summary>
        private void SetCommandList() {
            this.grdCommand.RowCount = 0;
            int rowno;
            foreach (WaveCutterCommand wcc in this.commands_.Items) {
                this.grdCommand.Rows.Add();
                rowno = this.grdCommand.Rows.Count-1;
                this.grdCommand[COL_COMMAND, rowno].Value = wcc.Command.ToString();
                this.grdCommand[COL_VOLUMETHRESHOLD, rowno].Value = wcc.VolumeThreshold.ToString();
                this.grdCommand[COL_TIMETHRESHOLD, rowno].Value = wcc.TimeThreshold.ToString();
                this.grdCommand[COL_NOISETHRESHOLD, rowno].Value = wcc.NoiseThreshold.ToString();
                this.grdCommand[COL_BLANKTIME, rowno].Value = wcc.BlankTime.ToString();
            }
            if (this.grdCommand.Rows.Count > 0) {
                //コマンドリストの末尾にカレントセルを移動
                this.grdCommand.CurrentCell = this.grdCommand[COL_COMMAND, this.grdCommand.Rows.Count - 1];
            }
        }

        /// <summary>
        /// Lists the folder's *.wav files sorted by full path (they share a folder, so effectively
        /// by name) and shows names without the directory part.
        /// </summary>
        private void btnFolderSelect_Click(object sender, EventArgs e) {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.ShowNewFolderButton = false;
            folderBrowserDialog1.SelectedPath = this.txtFolderName.Text;
            // ダイアログの表示
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                this.txtFolderName.Text = folderBrowserDialog1.SelectedPath;
                string[] files = System.IO.Directory.GetFiles(this.txtFolderName.Text, "*.wav");
                Array.Sort(files);
                this.lstFiles.Items.Clear();
                for (int i = 0; i < files.Length; i++) {
                    string f = files[i];
                    if (f.LastIndexOf(Path.DirectorySeparatorChar) > 0) {
                        f = f.Substring(f.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    }
                    this.lstFiles.Items.Add(f);
                }
            }
        }

        /// <summary>
        /// The selected file becomes both the input and the output path, so writing replaces the
        /// file that was read. The path is joined with a backslash, and the file is loaded by
        /// calling the read button's handler with null arguments.
        /// </summary>
        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.lstFiles.Items.Count <= 0) { return; }
            if (this.lstFiles.SelectedIndex < 0) { return; }
            string selectedFile = this.txtFolderName.Text + @"\"
                + this.lstFiles.SelectedItem.ToString();
            this.txtFileName.Text = selectedFile;
            this.txtSaveFileName.Text = selectedFile;
            this.btnReadData_Click(null, null);
        }

        private void btnClearMarker_Click(object sender, EventArgs e) {
            this.ClearMarker();
        }

        private void btnDelMarker_Click(object sender, EventArgs e) {
            this.RemoveSelectedMarker();
        }

        private void btnAddMarker_Click(object sender, EventArgs e) {

        }

        private void btnMono_Click(object sender, EventArgs e) {
            ConvertToMono();
        }

        private void grdCommand_CellContentClick(object sender, DataGridViewCellEventArgs e) {
        }

        /// <summary>
        /// Reached only because the form's Delete handling lets the key through when the grid is
        /// active. CurrentCellAddress.Y is -1 when there is no current cell, which the check skips.
        /// </summary>
        private void grdCommand_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Delete:
                    Point p = this.grdCommand.CurrentCellAddress;
                    if (p.Y >= 0) {
                        this.commands_.RemoveAt(this.grdCommand.CurrentCellAddress.Y);
                        this.SetCommandList();
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
