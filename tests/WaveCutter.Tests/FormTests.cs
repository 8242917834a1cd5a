/*
 * Exercises the main window through its controls: each test opens a frmWaveCutter with Ui.Open,
 * then acts on buttons, keys, the file list and mouse drags on picGraph. It checks the loaded
 * samples through the private waveData_ field, pixels of the rendered waveform, grid rows or files
 * written. Expected slices come from the program's own WaveOperation mapping, so they follow the
 * picture box's actual width. Tone is half a second of a 200 Hz sine at 8000 samples a second, 40
 * samples a period.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CYTAFEN.Devel.Application.WaveCutter.Tests
{
    /// <summary>Jobs that live in the main window, driven through its controls under Xvfb.</summary>
    public class FormTests
    {
        static readonly int[] Tone = Wav.Tone(8000, 4000, 200, 8000);

        /// <summary>
        /// Reads the form's private WaveData by reflection and returns the first channel, so checks
        /// see the data after each edit.
        /// </summary>
        static int[] Samples(frmWaveCutter form)
        {
            return Ui.Field<WaveData>(form, "waveData_").DataChunks.ChannelDatas[0];
        }

        /// <summary>
        /// Renders the picture box into a new bitmap so drawn pixels can be inspected.
        /// </summary>
        static Bitmap Snapshot(PictureBox pic)
        {
            Bitmap bmp = new Bitmap(pic.Width, pic.Height);
            pic.DrawToBitmap(bmp, new Rectangle(0, 0, pic.Width, pic.Height));
            return bmp;
        }

        /// <summary>The sample range [from, to] a drag from x1 to x2 covers, as the form maps it.</summary>
        static int[] Range(PictureBox pic, int count, int x1, int x2)
        {
            // Uses the mapping the form uses, given sample count and client width: index [0] at x1
            // and at x2 gives the first two values, index [1] at x2 the third; callers treat the
            // second as an inclusive end and the third as an exclusive end.
            WaveOperation op = new WaveOperation();
            int w = pic.ClientRectangle.Width;
            return new int[] { op.GetChannelDataIndexFromX(count, w, x1)[0], op.GetChannelDataIndexFromX(count, w, x2)[0], op.GetChannelDataIndexFromX(count, w, x2)[1] };
        }

        [Fact]
        public void Start_ShowsTitleImageButtonsAndIcon()
        {
            using (frmWaveCutter form = Ui.Open(null))
            {
                Assert.Equal("WaveCutter_1.0.0.0", form.Text);
                ImageList images = Ui.Get<Button>(form, "btnReadData").ImageList;
                Assert.Equal(4, images.Images.Count);
                Assert.Equal(new Size(16, 16), images.Images[3].Size);
                Assert.Equal(3, images.Images.IndexOfKey("PlayHS.png"));
                Assert.Equal(16, form.Icon.Width);
            }
        }

        [Fact]
        public void Read_ShowsHeaderAndChannels_AndWarnsOnNonWave()
        {
            string dir = Wav.Dir();
            string stereo = Wav.Write(Path.Combine(dir, "s.wav"), 2, 8000, Wav.Ramp(20, 10));
            using (frmWaveCutter form = Ui.Open(stereo))
            {
                ListBox info = Ui.Get<ListBox>(form, "lstInfo");
                Assert.Contains("channels: 2", info.Items.Cast<string>());
                Assert.Contains("sample/sec: 8000", info.Items.Cast<string>());
                // The mono picker lists a mix entry, then one entry per channel; a mono file
                // leaves it empty.
                Assert.Equal(new[] { "0:Mix", "1:Front Left", "2:Front Right" }, Ui.Get<ComboBox>(form, "cmbMono").Items.Cast<string>());
                // s.wav holds 20 interleaved samples 10, 20, ... 200; channel 0 takes the even
                // positions, so it reads 10, 30, ... 190.
                Assert.Equal(new[] { 10, 30, 50, 70, 90, 110, 130, 150, 170, 190 }, Samples(form));

                Ui.Get<TextBox>(form, "txtFileName").Text = Wav.Write(Path.Combine(dir, "m.wav"), 1, 8000, Wav.Ramp(20, 10));
                Ui.Click(form, "btnReadData");
                Assert.Empty(Ui.Get<ComboBox>(form, "cmbMono").Items);

                string text = Path.Combine(dir, "t.wav");
                File.WriteAllText(text, "this is not a RIFF WAVE file");
                Ui.Get<TextBox>(form, "txtFileName").Text = text;
                // A non-RIFF file makes the form show exactly one box, captioned WaveCutter, which
                // Ui.Act closes.
                Assert.Equal(new[] { "WaveCutter" }, Ui.Click(form, "btnReadData"));
            }
        }

        [Fact]
        public void FolderTab_ListsWaveNames_AndClickLoadsIt()
        {
            string dir = Wav.Dir();
            Wav.Write(Path.Combine(dir, "b.wav"), 1, 8000, Wav.Ramp(30, 1));
            Wav.Write(Path.Combine(dir, "a.wav"), 1, 8000, Wav.Ramp(20, 1));
            File.WriteAllText(Path.Combine(dir, "c.txt"), "x");
            using (frmWaveCutter form = Ui.Open(null))
            {
                Ui.Get<TextBox>(form, "txtFolderName").Text = dir;
                // The folder dialog is modal, so Ui.Act answers it with OK; the list then shows
                // only the .wav files, in name order, though b.wav was written first.
                Assert.Equal(new[] { "Browse For Folder" }, Ui.Click(form, "btnFolderSelect"));
                ListBox files = Ui.Get<ListBox>(form, "lstFiles");
                Assert.Equal(new[] { "a.wav", "b.wav" }, files.Items.Cast<string>());

                files.SelectedIndex = 1;
                // DoEvents lets the selection change run; it loads b.wav (30 samples) and copies
                // the input name into the save name.
                System.Windows.Forms.Application.DoEvents();
                Assert.Equal(Ui.Get<TextBox>(form, "txtFileName").Text, Ui.Get<TextBox>(form, "txtSaveFileName").Text);
                Assert.Equal(30, Samples(form).Length);
            }
        }

        [Fact]
        public void VolumeThreshold_RedrawsWaveformWithThresholdLines()
        {
            string dir = Wav.Dir();
            using (frmWaveCutter form = Ui.Open(Wav.Write(Path.Combine(dir, "a.wav"), 1, 8000, Tone)))
            {
                PictureBox pic = Ui.Get<PictureBox>(form, "picGraph");
                int h = pic.ClientRectangle.Height;
                // Looks at column 200 in five rows centred on three quarters of the height and
                // reports whether any pixel there is clearly red.
                Func<Bitmap, bool> redLine = bmp => Enumerable.Range(h * 3 / 4 - 2, 5)
                    .Select(y => bmp.GetPixel(200, y)).Any(c => c.R > c.G + 60 && c.R > c.B + 60);
                Assert.False(redLine(Snapshot(pic)));
                // Setting the threshold alone must redraw the graph; the column must also then
                // hold a pixel with low red and green.
                Ui.Get<NumericUpDown>(form, "nudVolumeThreshold").Value = 50;
                System.Windows.Forms.Application.DoEvents();
                Bitmap after = Snapshot(pic);
                Assert.True(redLine(after));
                Assert.Contains(Enumerable.Range(0, h).Select(y => after.GetPixel(200, y)), c => c.R < 60 && c.G < 60);
            }
        }

        [Fact]
        public void LeftDrag_HighlightsTheSelection()
        {
            string dir = Wav.Dir();
            using (frmWaveCutter form = Ui.Open(Wav.Write(Path.Combine(dir, "a.wav"), 1, 8000, Tone)))
            {
                PictureBox pic = Ui.Get<PictureBox>(form, "picGraph");
                // A row near the bottom edge: x 60 lies inside the 50 to 100 drag and x 120
                // outside it, so only the first pixel may change colour.
                int y = pic.ClientRectangle.Height - 5;
                Color before = Snapshot(pic).GetPixel(60, y);
                Ui.Drag(pic, 50, 100);
                Bitmap bmp = Snapshot(pic);
                Assert.NotEqual(before, bmp.GetPixel(60, y));
                Assert.Equal(before, bmp.GetPixel(120, y));
            }
        }

        /// <summary>Drags from x1 to x2 on a loaded tone and presses keys; gives back the samples.</summary>
        static int[] DragAndPress(int x1, int x2, Keys keys, out int[] range)
        {
            // Each call writes a fresh copy of Tone to its own folder and disposes the form before
            // returning the samples.
            using (frmWaveCutter form = Ui.Open(Wav.Write(Path.Combine(Wav.Dir(), "a.wav"), 1, 8000, Tone)))
            {
                PictureBox pic = Ui.Get<PictureBox>(form, "picGraph");
                // The range is taken from the ordered ends, since a drag may run right to left.
                range = Range(pic, Tone.Length, Math.Min(x1, x2), Math.Max(x1, x2));
                Ui.Drag(pic, x1, x2);
                Ui.Key(form, keys);
                return Samples(form);
            }
        }

        [Fact]
        public void Delete_CutsTheSelectedRange()
        {
            int[] r;
            // Dragging backwards, from 100 to 40, must select the same span; the result drops
            // samples r[0] through r[1] inclusive.
            int[] result = DragAndPress(100, 40, Keys.Delete, out r);
            Assert.Equal(Tone.Take(r[0]).Concat(Tone.Skip(r[1] + 1)), result);
        }

        [Fact]
        public void ShiftDelete_SilencesTheSelectedRange()
        {
            int[] r;
            // Shift+Delete keeps the length and zeroes samples r[0] through r[1].
            int[] result = DragAndPress(40, 100, Keys.Delete | Keys.Shift, out r);
            Assert.Equal(Tone.Select((s, i) => i >= r[0] && i <= r[1] ? 0 : s), result);
        }

        [Fact]
        public void Space_PlaysTheSelection_AndDeletesTheTempFile()
        {
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ALSA_CONFIG_PATH")), "run with the README's ALSA_CONFIG_PATH");
            string played = "/tmp/WaveCutter-play.raw";
            // Deleting the capture first keeps a file from an earlier run from satisfying the
            // check.
            File.Delete(played);
            int[] samples = PlayFromForm();
            // The Mono player keeps its ALSA device open until it is collected; closing it
            // flushes the capture.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            byte[] raw = File.ReadAllBytes(played);
            // The capture holds two bytes per sample; with 50 samples a pixel the drag from x 40
            // covers samples 2000 to 2999, which is what must have been played.
            int[] got = Enumerable.Range(0, raw.Length / 2).Select(i => (int)BitConverter.ToInt16(raw, i * 2)).ToArray();
            Assert.Equal(samples.Skip(2000).Take(1000).ToArray(), got);
            // The temporary wave written for playback must be gone once the form has played it.
            Assert.False(File.Exists(Path.GetTempPath() + "WaveCutter.wav"));
        }

        static int[] PlayFromForm()
        {
            using (frmWaveCutter form = Ui.Open(null))
            {
                // 50 samples a pixel, so a drag over 20 pixels selects 1000 frames: whole periods
                // of the Mono player, which drops a last partial period.
                PictureBox pic = Ui.Get<PictureBox>(form, "picGraph");
                // Sizing the tone to the width times 50 fixes 50 samples a pixel, so x 40 maps to
                // sample 2000.
                int[] samples = Wav.Tone(8000, pic.ClientRectangle.Width * 50, 200, 8000);
                Ui.Get<TextBox>(form, "txtFileName").Text = Wav.Write(Path.Combine(Wav.Dir(), "a.wav"), 1, 8000, samples);
                Ui.Click(form, "btnReadData");
                Ui.Drag(pic, 40, 59);
                Ui.Key(form, Keys.Space);
                // The form is disposed on return, before the caller forces collection of the
                // player.
                return samples;
            }
        }

        [Fact]
        public void CtrlS_SavesSelectionOrWholeFile_AndNothingWithoutOutputName()
        {
            string dir = Wav.Dir();
            string output = Path.Combine(dir, "out.wav");
            using (frmWaveCutter form = Ui.Open(Wav.Write(Path.Combine(dir, "a.wav"), 1, 8000, Tone)))
            {
                // With no output name, Ctrl+S writes nothing.
                Ui.Key(form, Keys.S | Keys.Control);
                Assert.Empty(Directory.GetFiles(dir, "out*"));

                Ui.Get<TextBox>(form, "txtSaveFileName").Text = output;
                Ui.Key(form, Keys.S | Keys.Control);
                // Without a selection the whole file is saved.
                Assert.Equal(Tone, Wav.Read(output));

                PictureBox pic = Ui.Get<PictureBox>(form, "picGraph");
                int[] r = Range(pic, Tone.Length, 40, 100);
                Ui.Drag(pic, 40, 100);
                Ui.Key(form, Keys.S | Keys.Control);
                // With a selection the file holds r[2] - r[0] samples from r[0], so r[2] is the
                // exclusive end here.
                Assert.Equal(Tone.Skip(r[0]).Take(r[2] - r[0]).ToArray(), Wav.Read(output));
            }
        }

        [Fact]
        public void Markers_ClickToggles_DelRemovesSelected_ClearRemovesAll()
        {
            // Two one-second silences between three tones give Split two gaps to mark.
            int[] samples = Wav.Concat(Tone, new int[8000], Tone, new int[8000], Tone);
            string dir = Wav.Dir();
            using (frmWaveCutter form = Ui.Open(Wav.Write(Path.Combine(dir, "a.wav"), 1, 8000, samples)))
            {
                PictureBox pic = Ui.Get<PictureBox>(form, "picGraph");
                MarkerDataCollection markers = Ui.Field<WaveData>(form, "waveData_").DataChunks.Markers;
                Ui.Click(form, "btnSplit");
                Assert.Equal(2, markers.Count);
                Bitmap bmp = Snapshot(pic);
                Rectangle rect = markers.Markers[0].Rect;
                // The pixel eight right of the marker's Rect X and eight down must be green while
                // the marker is not selected.
                Color square = bmp.GetPixel(rect.X + 8, 8);
                Assert.True(square.G > 150 && square.R < 50, "green marker " + square);

                // A drag that starts and ends on the marker acts as a click, toggling Selected;
                // the square turns yellow, and a second click clears it.
                Ui.Drag(pic, rect.X + 8, rect.X + 8);
                Assert.True(markers.Markers[0].Selected);
                square = Snapshot(pic).GetPixel(rect.X + 8, 8);
                Assert.True(square.R > 200 && square.G > 200 && square.B < 50, "yellow marker " + square);
                Ui.Drag(pic, rect.X + 8, rect.X + 8);
                Assert.False(markers.Markers[0].Selected);

                Ui.Drag(pic, rect.X + 8, rect.X + 8);
                // Selects the first marker again, so Del removes only it and the second marker's
                // index remains.
                int kept = markers.Markers[1].Index;
                Ui.Click(form, "btnDelMarker");
                Assert.Equal(new[] { kept }, markers.Markers.Select(m => m.Index));
                Ui.Click(form, "btnClearMarker");
                Assert.Equal(0, markers.Count);
            }
        }

        [Fact]
        public void Mono_MixesAllOrTakesThePickedChannel()
        {
            // Left samples are all 1000 and right all 3000, so the mix gives 20 frames of 2000 and
            // the info list then reports one channel.
            int[] samples = Enumerable.Range(0, 40).Select(i => i % 2 == 0 ? 1000 : 3000).ToArray();
            string dir = Wav.Dir();
            using (frmWaveCutter form = Ui.Open(Wav.Write(Path.Combine(dir, "a.wav"), 2, 8000, samples)))
            {
                Ui.Click(form, "btnMono");
                Assert.Equal(Enumerable.Repeat(2000, 20), Samples(form));
                Assert.Contains("channels: 1", Ui.Get<ListBox>(form, "lstInfo").Items.Cast<string>());

                // Rereading restores the stereo file; picker entry 2 takes the second channel
                // alone, all 3000.
                Ui.Click(form, "btnReadData");
                Ui.Get<ComboBox>(form, "cmbMono").SelectedIndex = 2;
                Ui.Click(form, "btnMono");
                Assert.Equal(Enumerable.Repeat(3000, 20), Samples(form));
            }
        }

        [Fact]
        public void Commands_AppendRows_AndDeleteInGridRemovesTheCurrentOne()
        {
            string dir = Wav.Dir();
            using (frmWaveCutter form = Ui.Open(Wav.Write(Path.Combine(dir, "a.wav"), 2, 8000, Wav.Tone(8000, 8000, 200, 8000))))
            {
                // Each button adds a row to the command grid; the AddSilence row records the
                // thresholds in force, blank time 100 among them.
                Ui.Get<NumericUpDown>(form, "nudBlankTime").Value = 100;
                foreach (string button in new[] { "btnClearNoise", "btnDeleteSilence", "btnNormailze", "btnAddSilence", "btnSplit", "btnMono" })
                    Ui.Click(form, button);
                DataGridView grid = Ui.Get<DataGridView>(form, "grdCommand");
                Assert.Equal(new[] { "ReduceNoise", "ClipSound", "Normalize", "AddSilence", "Split", "ConvertToMonophonic" },
                    grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value));
                Assert.Equal(new object[] { "AddSilence", "1", "20", "10", "100" }, grid.Rows[3].Cells.Cast<DataGridViewCell>().Select(c => c.Value));

                int frames = Samples(form).Length;
                // Row 1 is ClipSound; Delete goes to the form with the grid active and also to the
                // grid itself, the sample count stays the same and only that row disappears.
                grid.CurrentCell = grid[0, 1];
                form.ActiveControl = grid;
                Ui.Key(form, Keys.Delete);
                Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(frames, Samples(form).Length);
                Assert.Equal(new[] { "ReduceNoise", "Normalize", "AddSilence", "Split", "ConvertToMonophonic" },
                    grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value));
            }
        }

        [Fact]
        public void CtrlR_RunsTheListAgain_EachCommandWithItsOwnThresholds()
        {
            string dir = Wav.Dir();
            using (frmWaveCutter form = Ui.Open(Wav.Write(Path.Combine(dir, "a.wav"), 1, 8000, Tone)))
            {
                NumericUpDown blank = Ui.Get<NumericUpDown>(form, "nudBlankTime");
                // The two AddSilence rows record blank times 100 and 250; the control still shows
                // 250 when Ctrl+R runs.
                blank.Value = 100;
                Ui.Click(form, "btnAddSilence");
                blank.Value = 250;
                Ui.Click(form, "btnAddSilence");
                // Rereading resets the samples to the file, so the padding checked below comes
                // from Ctrl+R alone.
                Ui.Click(form, "btnReadData");
                Ui.Key(form, Keys.R | Keys.Control);
                // At 8000 Hz, 100 ms is 800 frames and 250 ms is 2000, so each end gets 2800
                // zeros: each command used its own stored blank time.
                int[] pad = new int[800 + 2000];
                Assert.Equal(Wav.Concat(pad, Tone, pad), Samples(form));
            }
        }
    }
}
