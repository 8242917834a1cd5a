/*
 * Calls the WaveData editing methods directly on files written by Wav, setting the thresholds the
 * form would pass. The resulting channel samples, markers and saved files are checked against
 * values built without the program's classes, and the command list's file round trip is checked
 * the same way.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CYTAFEN.Devel.Application.WaveCutter.Tests
{
    /// <summary>The calls the main window's handlers make on the loaded WaveData.</summary>
    public class WaveDataTests
    {
        /// <summary>
        /// Seed 1 makes noise the same on every run; the sequence continues across tests, so its
        /// values depend on the order tests call Noise.
        /// </summary>
        static readonly Random Rnd = new Random(1);

        static int[] Noise(int count, int peak)
        {
            // Uniform integers from -peak to peak inclusive.
            return Enumerable.Range(0, count).Select(i => Rnd.Next(-peak, peak + 1)).ToArray();
        }

        static WaveData Edit(int channels, int[] samples, float volume, int time, float noise, int blank)
        {
            // Always 8000 Hz; the arguments set VolumeThreshold, TimeThreshold, NoiseThreshold and
            // BlankTime in that order.
            WaveData data = Wav.Load(Wav.Write(Path.Combine(Wav.Dir(), "in.wav"), channels, 8000, samples));
            data.VolumeThreshold = volume;
            data.TimeThreshold = time;
            data.NoiseThreshold = noise;
            data.BlankTime = blank;
            return data;
        }

        [Fact]
        public void Save_Unchanged_GivesBackEverySample_MonoStereo18ByteFmtAndNonPcm16ByteFmt()
        {
            string dir = Wav.Dir();
            // Ten ramp values plus -1 and both 16-bit extremes, 14 samples, check that sign and
            // range survive.
            int[] samples = Wav.Ramp(10, 100).Concat(new[] { -1, -32768, 32767, -300 }).ToArray();
            // Shapes: mono PCM, stereo PCM, stereo with an 18-byte fmt and mono with format tag 3.
            foreach (var shape in new[] { Tuple.Create(1, false, (short)1), Tuple.Create(2, false, (short)1), Tuple.Create(2, true, (short)1), Tuple.Create(1, false, (short)3) })
            {
                string input = Wav.Write(Path.Combine(dir, "in.wav"), shape.Item1, 8000, samples, shape.Item2, shape.Item3);
                string output = Path.Combine(dir, "out.wav");
                Wav.Load(input).WriteData(output);
                int channels, rate;
                Assert.Equal(samples, Wav.Read(output, out channels, out rate));
                Assert.Equal(shape.Item1, channels);
                // Each output has a 44-byte header whatever the input's fmt size, so 14 samples
                // give 72 bytes; frames per channel are 14 or 7.
                Assert.Equal(44 + samples.Length * 2, new FileInfo(output).Length);
                Assert.Equal(samples.Length / shape.Item1, Wav.Load(output).DataChunks.GetChannelDataCount());
            }
        }

        [Fact]
        public void Save_WithMarkers_WritesNumberedParts_SkippingAMarkerNotPastThePrevious()
        {
            string dir = Wav.Dir();
            int[] samples = Wav.Ramp(100, 3);
            WaveData data = Wav.Load(Wav.Write(Path.Combine(dir, "in.wav"), 1, 8000, samples));
            // Markers at 30 and 70 split the 100 samples into three numbered files whose contents
            // concatenate back to the input.
            data.DataChunks.AddMarker(30);
            data.DataChunks.AddMarker(70);
            data.WriteData(Path.Combine(dir, "part.wav"));
            Assert.Equal(samples, Wav.Concat(Wav.Read(Path.Combine(dir, "part-0001.wav")), Wav.Read(Path.Combine(dir, "part-0002.wav")), Wav.Read(Path.Combine(dir, "part-0003.wav"))));

            string other = Wav.Dir();
            // After this Insert the file still splits into only three parts, and part two holds
            // samples 20 to 69.
            data.DataChunks.Markers.Insert(1, 20, "");
            data.WriteData(Path.Combine(other, "part.wav"));
            Assert.Equal(new[] { "part-0001.wav", "part-0002.wav", "part-0003.wav" }, Directory.GetFiles(other).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(samples.Skip(20).Take(50), Wav.Read(Path.Combine(other, "part-0002.wav")));

            string atStart = Wav.Dir();
            data.DataChunks.ClearMarker();
            // A single marker at 0 yields one part holding everything.
            data.DataChunks.AddMarker(0);
            data.WriteData(Path.Combine(atStart, "part.wav"));
            Assert.Equal(samples, Wav.Read(Path.Combine(atStart, "part-0001.wav")));
        }

        [Fact]
        public void ReduceClipNoise_ReducesClicks_KeepsATone_AndStaysWithinThePeak()
        {
            int[] samples = Noise(16000, 50);
            // Twenty-four one-sample clicks of 20000, every 320 samples from 400, over noise
            // within 50; a tone of peak 6000 is copied in at 10000.
            for (int at = 400; at < 8000; at += 320) samples[at] = 20000;
            int[] tone = Wav.Tone(8000, 4000, 150, 6000);
            Array.Copy(tone, 0, samples, 10000, tone.Length);
            WaveData data = Edit(1, samples, 1, 20, 10, 500);
            data.ReduceNoise();
            int[] result = data.DataChunks.ChannelDatas[0];
            // Clicks must drop within 1000, the tone must come through untouched and nothing may
            // exceed the click height.
            for (int at = 400; at < 8000; at += 320) Assert.InRange(result[at], -1000, 1000);
            Assert.Equal(tone, result.Skip(10000).Take(4000));
            Assert.True(result.Max(Math.Abs) <= 20000);
        }

        [Fact]
        public void ReduceClipNoise_LowerNoiseThreshold_LeavesALongerBurst()
        {
            int[] samples = Noise(4000, 50);
            // A three-sample burst: with noise threshold 1 nothing changes, with 10 its middle
            // sample is brought within 1000.
            samples[2000] = samples[2001] = samples[2002] = 20000;
            WaveData data = Edit(1, samples, 1, 20, 1, 500);
            data.ReduceNoise();
            Assert.Equal(samples, data.DataChunks.ChannelDatas[0]);

            data = Edit(1, samples, 1, 20, 10, 500);
            data.ReduceNoise();
            Assert.InRange(data.DataChunks.ChannelDatas[0][2001], -1000, 1000);
        }

        [Fact]
        public void Clipping_TrimsLeadingAndTrailingSilenceAndNoise()
        {
            int[] lead = Noise(2400, 50);
            // A two-sample loud run at 800 in the leading noise must not count as the start of
            // sound.
            lead[800] = lead[801] = 15000;
            int[] tone = Wav.Tone(8000, 4000, 200, 8000);
            WaveData data = Edit(1, Wav.Concat(lead, tone, Noise(2400, 50)), 1, 20, 10, 500);
            data.ClipSound();
            int[] result = data.DataChunks.ChannelDatas[0];
            int first = Array.FindIndex(tone, v => Math.Abs(v) > 327);
            int last = Array.FindLastIndex(tone, v => Math.Abs(v) > 327);
            // The kept span is the tone from its first to its last sample above 327 in magnitude.
            Assert.Equal(tone.Skip(first).Take(last - first + 1), result);

            // Stereo with no sound, the first channel starting and ending in a short loud run.
            int[] left = Noise(2400, 50), right = Noise(2400, 50);
            left[0] = left[1] = left[2397] = left[2398] = left[2399] = 15000;
            // Interleaves left and right frame by frame; with loud runs only at the very ends of
            // left, nothing is trimmed.
            data = Edit(2, Enumerable.Range(0, 4800).Select(k => (k % 2 == 0 ? left : right)[k / 2]).ToArray(), 1, 20, 10, 500);
            data.ClipSound();
            Assert.Equal(left, data.DataChunks.ChannelDatas[0]);
        }

        [Fact]
        public void Maximize_BringsEachChannelPeakToFullScale()
        {
            // Left (even positions) ranges 0 to 600 and right (odd) 0 to -2000; each channel is
            // scaled on its own to about full scale.
            int[] samples = Enumerable.Range(0, 200).Select(i => i % 2 == 0 ? (i % 7) * 100 : -(i % 5) * 500).ToArray();
            WaveData data = Edit(2, samples, 1, 20, 10, 500);
            data.Normailze();
            Assert.InRange(data.DataChunks.ChannelDatas[0].Max(), 32766, 32767);
            Assert.InRange(data.DataChunks.ChannelDatas[1].Min(), -32767, -32766);
        }

        [Fact]
        public void AddSilence_PadsBlankTimeAtBothEnds_MonoAndStereoAlike()
        {
            foreach (int channels in new[] { 1, 2 })
            {
                // At 44100 Hz, 500 ms is 22050 frames at each end around the 10 ramp frames, whose
                // first value in channel 0 is 7 for both channel counts.
                WaveData data = Wav.Load(Wav.Write(Path.Combine(Wav.Dir(), "in.wav"), channels, 44100, Wav.Ramp(10 * channels, 7)));
                data.BlankTime = 500;
                data.AddSilence();
                int[] left = data.DataChunks.ChannelDatas[0];
                Assert.Equal(22050 + 10 + 22050, left.Length);
                Assert.Equal(7, left[22050]);
                Assert.Equal(0, left[22049]);
                Assert.Equal(0, left[22060]);
            }
        }

        [Fact]
        public void Split_MarksTheMiddleOfLongSilencesOnly()
        {
            int[] tone = Wav.Tone(8000, 4000, 200, 8000);
            // The one-second gap runs from 4000 to 11999 with its middle near 8000; the
            // quarter-second gap at 16000 gets no marker.
            WaveData data = Edit(1, Wav.Concat(tone, new int[8000], tone, new int[2000], tone), 1, 20, 10, 500);
            data.SplitSound();
            Assert.Equal(1, data.DataChunks.Markers.Count);
            Assert.InRange(data.DataChunks.Markers.Markers[0].Index, 7900, 8100);
        }

        [Fact]
        public void CommandFile_WritesAndReadsBackTheWholeList()
        {
            WaveCutterCommandCollection commands = new WaveCutterCommandCollection();
            commands.Add(WaveCutterCommand.Commands.AddSilence, 1.5f, 30, 12.5f, 250, 0);
            commands.Add(WaveCutterCommand.Commands.ConvertToMonophonic, 2f, 40, 5f, 100, 2);
            string file = Path.Combine(Wav.Dir(), "list.cmd");
            commands.WriteToFile(file);
            // Two commands give a 44-byte file.
            Assert.Equal(44, new FileInfo(file).Length);

            WaveCutterCommandCollection read = new WaveCutterCommandCollection();
            // The target holds a Split command beforehand; after reading it matches the written
            // list exactly, so reading replaces what was there.
            read.Add(WaveCutterCommand.Commands.Split, 1, 1, 1, 1, 1);
            read.ReadFromFile(file);
            Assert.Equal(commands.Items.Select(c => new object[] { c.Command, c.VolumeThreshold, c.TimeThreshold, c.NoiseThreshold, c.BlankTime, c.Channel }),
                read.Items.Select(c => new object[] { c.Command, c.VolumeThreshold, c.TimeThreshold, c.NoiseThreshold, c.BlankTime, c.Channel }));
        }
    }
}
