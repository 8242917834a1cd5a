/*
 * Holds one processing step: which operation to run plus its volume, time and noise thresholds,
 * blank time and channel. Clear sets the defaults. Read and Write move the six fields in one fixed
 * binary order: a ushort command, then a float, int, float, int and int, 22 bytes in all. The two
 * methods must stay in step, or files written by one no longer load through the other. Each
 * returns true or throws a new exception tagged with its method name and holding the original as
 * its inner exception.
 */
using System;
using System.IO;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    /// <summary>
    /// Command for all function
    /// </summary>
    public class WaveCutterCommand
    {
        /// <summary>
        /// Backed by ushort to match the two-byte field that Read and Write use. Values count up
        /// from None = 0 in declaration order, so reordering or inserting members changes what
        /// stored numbers mean.
        /// </summary>
        public enum Commands : ushort
        {
            None = 0,
            ReadData,
            WriteData,
            ReduceNoise,
            ClipSound,
            Normalize,
            AddSilence,
            ConvertToMonophonic,
            Split
        };
        private Commands command_;
        private float volumeThreshold_;
        private int timeThreshold_;
        private float noiseThreshold_;
        private int blankTime_;
        private int channel_;

        /// <summary>
        /// Constractor
        /// </summary>
        public WaveCutterCommand()
        {
            // A new command therefore starts with the defaults set in Clear rather than zeros.
            this.Clear();
        }

        /// <summary>
        /// Blank time
        /// </summary>
        public int BlankTime
        {
            get { return this.blankTime_; }
            set { this.blankTime_ = value; }
        }

        /// <summary>
        /// cahnnel number
        /// </summary>
        public int Channel
        {
            get { return this.channel_; }
            set { this.channel_ = value; }
        }

        /// <summary>
        /// Operation command
        /// </summary>
        public Commands Command
        {
            get { return this.command_; }
            set { this.command_ = value; }
        }

        /// <summary>
        /// Noise threshold(dB)
        /// </summary>
        public float NoiseThreshold
        {
            get { return this.noiseThreshold_; }
            set { this.noiseThreshold_ = value; }
        }

        /// <summary>
        /// Time Threshold(ms)
        /// </summary>
        public int TimeThreshold
        {
            get { return this.timeThreshold_; }
            set { this.timeThreshold_ = value; }
        }

        /// <summary>
        /// Volume Threshold(%)
        /// </summary>
        public float VolumeThreshold
        {
            get { return this.volumeThreshold_; }
            set { this.volumeThreshold_ = value; }
        }


        /// <summary>
        /// Clear all properties.
        /// </summary>
        public void Clear()
        {
            // Defaults: no operation, 1.0 volume threshold, 20 time threshold, 10.0 noise
            // threshold, 500 blank time, channel 0.
            this.command_ = Commands.None;
            this.volumeThreshold_ = 1.0f;
            this.timeThreshold_ = 20;
            this.noiseThreshold_ = 10.0f;
            this.blankTime_ = 500;
            this.channel_ = 0;
        }

        /// <summary>
        /// Read command from BinaryReader
        /// </summary>
        /// <param name="reader">binary reader</param>
        /// <returns>successful true</returns>
        public bool Read(BinaryReader reader)
        {
            try
            {
                // If a read fails partway, the fields not yet read keep their defaults, not values
                // from an earlier command.
                this.Clear();

                // The cast is unchecked, so a number that matches no member still becomes a
                // Commands value without error.
                this.command_ = (Commands)reader.ReadUInt16();
                this.volumeThreshold_ = reader.ReadSingle();
                this.timeThreshold_ = reader.ReadInt32();
                this.noiseThreshold_ = reader.ReadSingle();
                this.blankTime_ = reader.ReadInt32();
                this.channel_ = reader.ReadInt32();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as the stream ending before all 22 bytes are read, reaches the
                // caller as this wrapped exception, never as false.
                throw new Exception("(WaveCutterCommand.Read(reader))\n[" + ex.Source + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// Write command to BinaryWriter
        /// </summary>
        /// <param name="writer">binary writer</param>
        /// <returns>successfull:true else: false</returns>
        public bool Write(BinaryWriter writer)
        {
            try
            {
                // Field order and widths here must mirror Read exactly.
                writer.Write((ushort)this.command_);
                writer.Write(this.volumeThreshold_);
                writer.Write(this.timeThreshold_);
                writer.Write(this.noiseThreshold_);
                writer.Write(this.blankTime_);
                writer.Write(this.channel_);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("(WaveCutterCommand.Write(writer))\n[" + ex.Source + "]" + ex.Message + "\n", ex);
            }
        }
    }
}
