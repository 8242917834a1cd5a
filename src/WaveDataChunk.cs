using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    /// <summary>
    /// Strage WAVE Data Chunk
    /// </summary>
    public class WaveDataChunk
    {
        private byte[] dataID_;
        private uint dataSize_;
        private byte[] byteDatas_;
        private uint[][] channelDatas_;
        private long dataStartPosition_;

        private int bufferSize_;
        private int dataPointer_;


        public WaveDataChunk()
        {
            this.dataID_ = null;
            this.dataSize_ = 0;
            this.byteDatas_ = null;
            this.channelDatas_ = null;
            this.dataStartPosition_ = 0;

            this.bufferSize_ = 1024 * 512; // 512k
            this.dataPointer_ = 0;

            this.Clear();
        }

        /// <summary>
        /// Buffer size when read data from Hardrive.
        /// </summary>
        public int BufferSize
        {
            get { return this.bufferSize_; }
            set { this.bufferSize_ = value; }
        }

        /// <summary>
        /// Byte data
        /// </summary>
        public byte[] ByteDatas
        {
            get { return this.byteDatas_; }
            set { this.byteDatas_ = value; }
        }

        /// <summary>
        /// Channel data
        /// </summary>
        public uint[][] ChannelDatas
        {
            get { return this.channelDatas_; }
            set { this.channelDatas_ = value; }
        }

        /// <summary>
        /// count of channel
        /// </summary>
        public int Channels
        {
            get
            {
                if (this.channelDatas_ == null) return 0;
                return this.channelDatas_.Length;
            }
        }

        /// <summary>
        /// chunk ID
        /// </summary>
        public byte[] DataID
        {
            get { return this.dataID_; }
            set { this.dataID_ = value; }
        }
        /// <summary>
        /// get DataTypeID string
        /// </summary>
        public string DataIDString
        {
            get
            {
                return Encoding.UTF8.GetString(this.dataID_);
            }
        }

        /// <summary>
        /// value for read data from HD
        /// </summary>
        public int DataPointer
        {
            get { return this.dataPointer_; }
            set { this.dataPointer_ = value; }
        }

        /// <summary>
        /// start position of data data
        /// </summary>
        public long DataStartPosition
        {
            get { return this.dataStartPosition_; }
            set { this.dataStartPosition_ = value; }
        }
        /// <summary>
        /// chunk size
        /// </summary>
        public uint DataSize
        {
            get { return this.dataSize_; }
            set { this.dataSize_ = value; }
        }
        #region method

        /// <summary>
        /// Clear all property
        /// </summary>
        public void Clear()
        {
            this.dataID_ = new byte[4];
            this.dataSize_ = 0;
            this.byteDatas_ = new byte[0];
            this.bufferSize_ = 1024;
            this.channelDatas_ = new uint[0][];
        }

        /// <summary>
        /// Convert the uint data from byte data by WAVE FMT
        /// </summary>
        /// <param name="fmt">WAVE FMT</param>
        public void ConvertToChannelData(WaveFmtChunk fmt)
        {
            try
            {
                // Samples are interleaved frame by frame, so each channel gets length / (bytes per
                // sample * channels) values, and every sample of those whole frames is read. For
                // 16-bit stereo, 4096 bytes give 1024 values per channel.
                int bytes = fmt.BytesPerSample;
                int buffersize = this.byteDatas_.Length / (fmt.BytesPerSample * fmt.Channels);
                this.channelDatas_ = new uint[fmt.Channels][];

                //for channel
                for (int i = 0; i < fmt.Channels; i++)
                {
                    this.channelDatas_[i] = new uint[buffersize];
                }

                //for buffer
                int j = 0;
                int k = 0;
                int pos = 0;
                while (j < buffersize * bytes * fmt.Channels)
                {
                    uint datapos = WaveData.ConvertBytesToUInt(this.byteDatas_, j, j + bytes - 1);
                    this.channelDatas_[k][pos] = datapos;

                    // The index within a channel advances only after the last channel of a frame
                    // has been filled.
                    if (k == (fmt.Channels - 1))
                    {
                        pos++;
                    }

                    // k cycles through the channels, 0..Channels-1, in file order.
                    k++;
                    k = k % fmt.Channels;

                    j += bytes;
                }
            }
            catch (Exception ex)
            {
                // This wraps the cause with the method name and keeps it as the inner exception.
                // The other methods of this class do the same.
                throw new Exception("(WaveDataChunk.ConvertToChannelData)\n[" + ex.Source + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// Copy chunk data own to destination chunk data.
        /// </summary>
        /// <param name="dst">destination chunk data</param>
        public void CopyTo(WaveDataChunk dst)
        {
            // Clear gives the destination a fresh 4-byte ID array, and the ID copy below writes
            // into that array.
            dst.Clear();

            //copy ID
            this.dataID_.CopyTo(dst.DataID, 0);

            //copy size
            dst.DataSize = this.dataSize_;

            //copy byte data
            if (this.byteDatas_ != null)
            {
                dst.InitializeByteDatas(this.byteDatas_.Length);
                this.byteDatas_.CopyTo(dst.ByteDatas, 0);
            }

            //channels
            if (this.channelDatas_ != null)
            {
                // Every destination channel is sized to the longest source channel. Shorter
                // channels keep zeros after their copied values.
                uint channel = (uint)this.channelDatas_.Length;
                uint datalen = 0;
                for (uint i = 0; i < channel; i++)
                {
                    if (this.channelDatas_[i] != null && datalen < this.channelDatas_[i].Length)
                    {
                        datalen = (uint)this.channelDatas_[i].Length;
                    }
                }
                dst.InitializeChannelDatas(channel, datalen);

                //copy channel data
                for (uint i = 0; i < channel; i++)
                {
                    Array.Copy(this.channelDatas_[i], dst.ChannelDatas[i], this.channelDatas_[i].Length);
                }
            }

            //copy data start position
            dst.DataStartPosition = this.dataStartPosition_;

            //copy Buffer Size
            dst.BufferSize = this.bufferSize_;

        }

        /// <summary>
        /// Get data size
        /// </summary>
        /// <returns></returns>
        public uint GetSize()
        {
            // This is the ID, the 4-byte size field and the payload. A 4-byte ID with 1000 data
            // bytes gives 1008.
            return (uint)(dataID_.Length + 4/*size*/ + byteDatas_.Length);
        }


        /// <summary>
        /// Set the length of the buffer
        /// </summary>
        /// <param name="length"></param>
        public void InitializeByteDatas(int length)
        {
            this.byteDatas_ = new byte[length];
        }

        /// <summary>
        /// Set the length of the channel and channel buffer.
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="length"></param>
        public void InitializeChannelDatas(uint channel, uint length)
        {
            this.channelDatas_ = new uint[channel][];
            for (uint i = 0; i < channel; i++)
            {
                this.channelDatas_[i] = new uint[length];
            }
        }

        /// <summary>
        /// Read byte data buffer from binary reader.
        /// </summary>
        /// <param name="reader">Opened binary reader</param>
        /// <param name="pos">read start position</param>
        /// <returns></returns>
        public long ReadByteDataFromBinaryReader(BinaryReader reader, long pos)
        {
            try
            {
                //set the read position 
                reader.BaseStream.Position = pos;

                // This reads at most BufferSize bytes, and fewer near the end of the stream.
                this.byteDatas_ = reader.ReadBytes(bufferSize_);
                // The caller passes this position back as pos to read the next block.
                return reader.BaseStream.Position;
            }
            catch (Exception ex)
            {
                throw new Exception("(WaveDataChunk.ReadFromBinaryReader(reader, pos))\n[" + ex.Source + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// Read all data from open binary reader
        /// </summary>
        /// <param name="reader">opened binary reader</param>
        /// <returns></returns>
        public bool ReadFromBinaryReader(BinaryReader reader)
        {
            try
            {
                //get chunk id and size
                this.dataID_ = reader.ReadBytes(this.dataID_.Length);
                this.dataSize_ = reader.ReadUInt32();
                // This records the offset of the first payload byte, just after the size field.
                this.dataStartPosition_ = reader.BaseStream.Position;

                //read byte data
                byteDatas_ = reader.ReadBytes((int)dataSize_);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("(WaveDataChunk.ReadFromBinaryReader(reader))\n[" + ex.Source + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// Read data header from binary reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public bool ReadHeaderFromBinaryReader(BinaryReader reader)
        {
            try
            {
                //get chunk id and size
                this.dataID_ = reader.ReadBytes(this.dataID_.Length);
                this.dataSize_ = reader.ReadUInt32();
                this.dataStartPosition_ = reader.BaseStream.Position;
                // The payload is skipped, leaving the stream at the next chunk header.
                reader.BaseStream.Position += this.dataSize_;

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("(WaveDataChunk.ReadHeaderFromBinaryReader(reader))\n[" + ex.Source + "]" + ex.Message + "\n", ex);
            }
        }


        /// <summary>
        /// write WAVE file data by BinaryWriter
        /// </summary>
        /// <param name="writer"></param>
        /// <returns></returns>
        public bool WriteByBinaryWriter(BinaryWriter writer)
        {
            try
            {
                // The size is recomputed from the payload so the written header always matches the
                // bytes that follow.
                this.dataSize_ = (uint)this.byteDatas_.Length;
                writer.Write(this.dataID_);
                writer.Write(this.dataSize_);
                writer.Write(this.byteDatas_);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("(WaveDataChunk.WriteByBinaryWriter(writer))\n[" + ex.Source + "]" + ex.Message + "\n", ex);
            }
        }

        #endregion
    }
}
