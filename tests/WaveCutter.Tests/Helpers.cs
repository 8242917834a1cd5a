/*
 * Supplies the helpers all test classes share. Wav builds and parses 16-bit PCM files without the
 * program's classes and makes fresh temp folders and sample patterns. Ui finds controls by name,
 * raises protected event methods by reflection and wraps actions in Act, which closes modal boxes
 * so calls return. Open builds a shown main window and can load a file through its read button.
 * Tests run one at a time, since they share the UI message loop and some fixed temp paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CYTAFEN.Devel.Application.WaveCutter.Tests
{
    /// <summary>16-bit PCM files built and read back without the program's classes.</summary>
    public static class Wav
    {
        public static string Dir()
        {
            // A GUID name gives each call its own empty folder, so one test's outputs cannot
            // collide with another's.
            string dir = Path.Combine(Path.GetTempPath(), "wct-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes interleaved samples; fmt18 adds a zero cbSize after the 16 PCM bytes, and format
        /// sets the format tag (1 is PCM).
        /// </summary>
        public static string Write(string path, int channels, int rate, int[] samples, bool fmt18 = false, short format = 1)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                int fmtSize = fmt18 ? 18 : 16;
                w.Write("RIFF".ToCharArray());
                // The RIFF size counts everything after its own field: 4 for WAVE, 8 for the fmt
                // header, the fmt body, 8 for the data header and two bytes a sample; ten mono
                // samples give 4+8+16+8+20 = 56, a 64-byte file.
                w.Write(4 + 8 + fmtSize + 8 + samples.Length * 2);
                w.Write("WAVEfmt ".ToCharArray());
                w.Write(fmtSize);
                w.Write(format);
                w.Write((short)channels);
                w.Write(rate);
                // Byte rate and block align follow from two bytes a sample per channel; 8000 Hz
                // stereo gives 32000 and 4.
                w.Write(rate * channels * 2);
                w.Write((short)(channels * 2));
                w.Write((short)16);
                if (fmt18) w.Write((short)0);
                w.Write("data".ToCharArray());
                w.Write(samples.Length * 2);
                foreach (int s in samples) w.Write((short)s);
            }
            return path;
        }

        /// <summary>Reads channels, rate and interleaved samples; checks every chunk size fits the file.</summary>
        public static int[] Read(string path, out int channels, out int rate)
        {
            channels = rate = 0;
            int[] samples = null;
            using (var r = new BinaryReader(File.OpenRead(path)))
            {
                Assert.Equal("RIFF", new string(r.ReadChars(4)));
                // The size field must equal the file length minus the eight bytes of RIFF id and
                // size.
                Assert.Equal(r.BaseStream.Length - 8, r.ReadInt32());
                Assert.Equal("WAVE", new string(r.ReadChars(4)));
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    string id = new string(r.ReadChars(4));
                    int size = r.ReadInt32();
                    // Each chunk's end is computed up front so the loop can jump there, skipping
                    // fmt bytes past the rate and any other chunk.
                    long next = r.BaseStream.Position + size;
                    Assert.True(next <= r.BaseStream.Length, id + " chunk overruns the file");
                    if (id == "fmt ")
                    {
                        // Skips the format tag.
                        r.ReadInt16();
                        channels = r.ReadInt16();
                        rate = r.ReadInt32();
                    }
                    else if (id == "data")
                    {
                        // The data size in bytes gives size / 2 samples, still interleaved; with
                        // no data chunk the method returns null.
                        samples = new int[size / 2];
                        for (int i = 0; i < samples.Length; i++) samples[i] = r.ReadInt16();
                    }
                    r.BaseStream.Position = next;
                }
            }
            return samples;
        }

        public static int[] Read(string path)
        {
            int channels, rate;
            return Read(path, out channels, out rate);
        }

        public static int[] Ramp(int count, int step)
        {
            int[] s = new int[count];
            // Starts at step, not zero, so ramp samples stay distinct from added silence; Ramp(10,
            // 5) is 5, 10, ... 50.
            for (int i = 0; i < count; i++) s[i] = (i + 1) * step;
            return s;
        }

        /// <summary>Sine tone of the given peak and frequency.</summary>
        public static int[] Tone(int rate, int count, double hz, int peak)
        {
            int[] s = new int[count];
            // Values are truncated toward zero; Tone(8000, 4000, 200, 8000) gives 100 periods of
            // 40 samples.
            for (int i = 0; i < count; i++) s[i] = (int)(peak * Math.Sin(2 * Math.PI * hz * i / rate));
            return s;
        }

        public static int[] Concat(params int[][] parts)
        {
            var all = new List<int>();
            foreach (int[] p in parts) all.AddRange(p);
            return all.ToArray();
        }

        /// <summary>
        /// Loads through the program's WaveData, unlike Read.
        /// </summary>
        public static WaveData Load(string path)
        {
            WaveData data = new WaveData();
            data.ReadFromFile(path);
            return data;
        }
    }

    /// <summary>Drives a form under Xvfb through its controls.</summary>
    public static class Ui
    {
        public static T Get<T>(Form form, string name) where T : Control
        {
            // Searches all nested controls by name and takes the first match; a missing name
            // throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by reflection; a wrong name leaves GetField null and
            // the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Calls a protected On... method, as the window system would.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            // The MethodInfo comes from Control, but Invoke dispatches to the control's override,
            // so the form's own handlers run; DoEvents then processes what the call queued.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
            System.Windows.Forms.Application.DoEvents();
        }

        public static List<string> Key(Form form, Keys keys)
        {
            // Raises the key on the form itself, inside Act so any box it opens is answered.
            return Act(() => Raise(form, "OnKeyDown", new KeyEventArgs(keys)));
        }

        public static void Drag(Control control, int x1, int x2)
        {
            // A press at x1, then a move with the left button still held to x2, both at y 5; no
            // release is sent.
            Raise(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, 5, 0));
            Raise(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x2, 5, 0));
        }

        public static List<string> Click(Form form, string button)
        {
            return Act(() => Get<Button>(form, button).PerformClick());
        }

        /// <summary>
        /// Runs an action, answering each modal window it opens with No, else OK, so a test never
        /// hangs on a box; returns the captions of the windows answered.
        /// </summary>
        public static List<string> Act(Action action)
        {
            var captions = new List<string>();
            var timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                // The open forms are copied first because answering a box closes it and changes
                // the collection during the loop.
                foreach (Form f in new ArrayList(System.Windows.Forms.Application.OpenForms))
                {
                    if (!f.Modal) continue;
                    // Only buttons directly on the box are considered, No before OK, so a box
                    // offering No is declined; a box with neither stays open.
                    Control[] buttons = f.Controls.Cast<Control>().Where(c => c is Button).ToArray();
                    Control answer = buttons.FirstOrDefault(c => c.Text == "No") ?? buttons.FirstOrDefault(c => c.Text == "OK");
                    if (answer != null)
                    {
                        captions.Add(f.Text);
                        ((Button)answer).PerformClick();
                    }
                }
            };
            // The timer ticks only while messages are pumped, inside a modal box's loop or
            // DoEvents, so it can reach a box the action is waiting on.
            timer.Start();
            try
            {
                action();
                System.Windows.Forms.Application.DoEvents();
            }
            finally
            {
                // Disposing in finally stops the timer from answering boxes after the action, even
                // when it throws.
                timer.Dispose();
            }
            return captions;
        }

        public static frmWaveCutter Open(string inputFile)
        {
            frmWaveCutter form = new frmWaveCutter();
            form.Show();
            // DoEvents lets the form finish showing before its controls are used.
            System.Windows.Forms.Application.DoEvents();
            if (inputFile != null)
            {
                Get<TextBox>(form, "txtFileName").Text = inputFile;
                // Loading goes through the read button as a user would, with any box answered.
                Click(form, "btnReadData");
            }
            return form;
        }
    }
}
