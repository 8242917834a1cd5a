/*
 * Drives the batch window end to end: a one-command list (AddSilence) is run over real wave files
 * written by Wav. The outputs, the overwrite box and the Cancel button are then checked through
 * the files written and the lines in the log.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CYTAFEN.Devel.Application.WaveCutter.Tests
{
    public class BatchTests
    {
        /// <summary>
        /// Fills the batch window's file list, output folder and name pattern, then clicks Start;
        /// the returned list holds the captions of the boxes Ui.Act answered, so an empty list
        /// means no box came up.
        /// </summary>
        static List<string> Start(frmBatch batch, string folder, string[] files)
        {
            ListBox list = Ui.Get<ListBox>(batch, "lstFileName");
            list.Items.Clear();
            list.Items.AddRange(files);
            Ui.Get<TextBox>(batch, "txtFolderName").Text = folder;
            Ui.Get<TextBox>(batch, "txtFileName").Text = "cut_%filename%";
            return Ui.Click(batch, "btnStart");
        }

        [Fact]
        public void Start_RunsTheListOnEachFile_IntoTheFolderOrBesideTheSource_AsksBeforeOverwrite_AndCancelStops()
        {
            string source = Wav.Dir();
            string target = Wav.Dir();
            string[] files = { Wav.Write(Path.Combine(source, "a.wav"), 1, 8000, Wav.Ramp(10, 5)), Wav.Write(Path.Combine(source, "b.wav"), 2, 8000, Wav.Ramp(20, 3)) };
            using (frmBatch batch = new frmBatch())
            {
                // Blank time 100 at 8000 Hz pads 800 frames at each end: a.wav becomes 800 zeros,
                // its ten ramp samples, then 800 zeros; stereo b.wav gets 1600 interleaved samples
                // at each end, 20 + 3200 in all.
                batch.Commands.Add(WaveCutterCommand.Commands.AddSilence, 1, 20, 10, 100, 0);
                batch.Show();
                Assert.Empty(Start(batch, target, files));
                Assert.Equal(Wav.Concat(new int[800], Wav.Ramp(10, 5), new int[800]), Wav.Read(Path.Combine(target, "cut_a.wav")));
                Assert.Equal(20 + 1600 * 2, Wav.Read(Path.Combine(target, "cut_b.wav")).Length);

                // An empty folder puts each output beside its source file.
                Assert.Empty(Start(batch, "", files));
                Assert.True(File.Exists(Path.Combine(source, "cut_a.wav")) && File.Exists(Path.Combine(source, "cut_b.wav")));

                File.WriteAllText(Path.Combine(target, "cut_a.wav"), "keep");
                // Ui.Act answers the overwrite box with No, so the existing file keeps its text
                // and the refusal shows in the log.
                Assert.Single(Start(batch, target, files.Take(1).ToArray()));
                Assert.Equal("keep", File.ReadAllText(Path.Combine(target, "cut_a.wav")));
                ListBox log = Ui.Get<ListBox>(batch, "lstInfo");
                Assert.Contains(log.Items.Cast<string>(), line => line.EndsWith("> don't write the file."));

                // Cancel, clicked while the batch runs, stops it before the next file.
                string other = Wav.Dir();
                // A WinForms timer ticks only when the batch pumps messages; the sleep makes it
                // due before Start begins, and disposing it inside the tick limits it to a single
                // click.
                Timer cancel = new Timer();
                cancel.Interval = 1;
                cancel.Tick += (s, e) => { cancel.Dispose(); Ui.Get<Button>(batch, "btnCancel").PerformClick(); };
                cancel.Start();
                System.Threading.Thread.Sleep(50);
                Start(batch, other, files);
                Assert.Empty(Directory.GetFiles(other));
                Assert.EndsWith("> Canceled.", (string)log.Items[log.Items.Count - 2]);
            }
        }
    }
}
