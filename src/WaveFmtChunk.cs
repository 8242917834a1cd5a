/*
 * Holds the fields of a wave file's "fmt " chunk: ID, declared size, format code, channel count,
 * sample rate, byte rate, block alignment, bits per sample and an optional extension. Clear sets a
 * 16-bit, 44100 Hz mono linear PCM layout. ReadFromBinaryReader loads the fields in file order and
 * then seeks by the declared size. WriteByBinaryWriter recomputes byte rate, block alignment and
 * size before writing in that same order. Other classes read Channels, SamplesPerSec and
 * BytesPerSample from here to decode and size sample data, and may change fields in place, as
 * ConvertToMonophonic does.
 */
using System;
using System.IO;
using System.Text;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    /// <summary>
    /// Wavファイルのフォーマットチャンクのクラスです．<br/>
    /// （MicroSoft社、IBM社の記述の歴史から、「リトルエンディアン」で記録されている可能性あり。）<br/>
    /// </summary>
    public class WaveFmtChunk
    {
        /// <summary>
        /// ファイルのフォーマットコード（おそらくは1固定；無圧縮）
        /// </summary>
        public enum SoundDataFormat : ushort
        {
            unknown = 0,        // 不明
            linear_PCM = 1,     // リニアPCM形式
        }

        /// <summary>
        /// 音声ファイルのチャンネル数
        /// </summary>
        public enum SoundChannels : ushort
        {
            monaural = 1,   // モノラル
            stereo = 2,     // ステレオ
        }

        /// <summary>
        /// The array's current length sets how many ID bytes are read and written; Clear makes it
        /// 4.
        /// </summary>
        private byte[] chunkID_;     // Fmtチャンク判定ID
        private UInt32 chunkSize_;     /// fmtチャンク全体のバイト数（基本固定．この場合，以下のものが16バイトなので、サイズも16（0x10）となる）
        private UInt16 formatID_;      /// フォーマットコード（1は無圧縮のLinearPCM形式）
        private UInt16 channels_;      /// チャンネル数(1:モノラル，2：ステレオ)
        private UInt32 samplesPerSec_; /// サンプリング周波数
        private UInt32 bytesPerSec_; /// データ転送速度（bytesPerSec_ = samplesPerSec_ * bitsPerSample_ / 8 * channels_）
        private UInt16 blockAlign_;  /// ブロックサイズ（bytesPerSample_ * channels_）
        private UInt16 bitsPerSample_; /// サンプルあたりのビット数．PCM音源の場合，8(bit)，もしくは16(bit)．
        private UInt16 exSize_;      /// 拡張領域の長さ（LinearPCM以外の場合はこっちを使用）
        private byte[] exPart_;        /// LinearPCM以外の場合、この拡張部分をセットする。

        /// <summary>
        /// クラスのコンストラクタです。
        /// </summary>
        public WaveFmtChunk()
        {
            Clear();
        }

        public UInt16 BitsPerSample
        {
            get { return bitsPerSample_; }
            set { bitsPerSample_ = value; }
        }

        public UInt16 BlockAlign
        {
            get { return blockAlign_; }
            set { blockAlign_ = value; }
        }

        public int BytesPerSample
        {
            // Integer division truncates: 16 bits give 2, 24 give 3 and 12 give 1.
            get { return bitsPerSample_ / 8; }
        }

        public UInt32 BytesPerSec
        {
            get { return bytesPerSec_; }
            set { bytesPerSec_ = value; }
        }

        public UInt16 Channels
        {
            get { return channels_; }
            set { channels_ = value; }
        }

        public byte[] ChunkID
        {
            get { return chunkID_; }
            set { chunkID_ = value; }
        }

        public string ChunkIDString
        {
            // Decodes the raw ID bytes as UTF-8 text.
            get { return Encoding.UTF8.GetString(chunkID_); }
        }

        public UInt32 ChunkSize
        {
            get { return chunkSize_; }
            set { chunkSize_ = value; }
        }

        public byte[] ExPart
        {
            get { return exPart_; }
            set { exPart_ = value; }
        }

        public UInt16 ExSize
        {
            get { return exSize_; }
            set { exSize_ = value; }
        }

        public UInt16 FormatID
        {
            get { return formatID_; }
            set { formatID_ = value; }
        }

        public UInt32 SamplesPerSec
        {
            get { return samplesPerSec_; }
            set { samplesPerSec_ = value; }
        }

        /// <summary>
        /// 属性をWaveファイルのデフォルト状態に近しい状態に初期化します。
        /// </summary>
        public void Clear()
        {
            // A fresh 4-byte ID array, so every cleared object has an ID of its own.
            chunkID_ = new byte[4];
            chunkSize_ = 16;      // fmtチャンクの全体サイズ（基本固定．この場合，これ移行のものが16バイトなので、サイズも16（0x10）となる）
            formatID_ = 1;             // 無圧縮なので１
            channels_ = 1;             // チャンネル数(1:モノラル，2：ステレオ)
            samplesPerSec_ = 44100;    // 通常は48000か44100
            bitsPerSample_ = 16;
            // Example: 44100 × 16 / 8 × 1 = 88200 bytes per second, and BlockAlign is 2.
            bytesPerSec_ = (UInt32)(samplesPerSec_ * bitsPerSample_ / 8 * channels_);
            blockAlign_ = (UInt16)((bitsPerSample_ / 8) * channels_);
            exSize_ = 0;
            exPart_ = null;
        }

        public void CopyTo(WaveFmtChunk dst)
        {
            // Clearing dst first gives it a new 4-byte ID array to copy into, and leaves its
            // ExPart null when this chunk has none.
            dst.Clear();

            for (int i = 0; i < chunkID_.Length; i++)
            {
                dst.ChunkID[i] = chunkID_[i];
            }
            dst.ChunkSize = chunkSize_;
            dst.FormatID = formatID_;
            dst.Channels = channels_;
            dst.SamplesPerSec = samplesPerSec_;
            dst.BitsPerSample = bitsPerSample_;
            dst.BytesPerSec = bytesPerSec_;
            dst.BlockAlign = blockAlign_;
            dst.ExSize = exSize_;
            if (exPart_ != null)
            {
                // The extension goes into a new array, so dst does not share bytes with this
                // object.
                dst.ExPart = new byte[exPart_.Length];
                for (int i = 0; i < exPart_.Length; i++)
                {
                    dst.ExPart[i] = exPart_[i];
                }
            }
        }

        /// <summary>
        /// 現在のビット数に基づいた、符号あり整数値でサンプリングしたPCMデータで取りうる最大値を
        /// 求める
        /// </summary>
        /// <returns>最大値</returns>
        public int GetMaxIntVolume()
        {
            // Largest signed sample value: 32767 at 16 bits, 127 at 8 bits.
            return (int)(Math.Pow(2, (BitsPerSample - 1D)) - 1);
        }

        /// <summary>
        /// 現在のビット数に基づいた、符号なし整数値で取りうる最大値を
        /// 求める
        /// </summary>
        /// <returns>最大値</returns>
        public int GetMaxIntVolume2()
        {
            // Largest unsigned value for the width, for example 65535 at 16 bits.
            return (int)(Math.Pow(2, (BitsPerSample - 0D)) - 1);
        }

        /// <summary>
        /// Fmt部のデータサイズ（RIFF宣言は除く）を求める。
        /// </summary>
        /// <returns>データサイズ</returns>
        public UInt32 GetSize()
        {
            // The base is 24 bytes: a 4-byte ID, a 4-byte size and 16 bytes of fields. When
            // exSize_ is above 0, 2 bytes plus the extension's length are added. Example: a
            // 22-byte extension gives 48.
            UInt32 sum =
                (UInt32)chunkID_.Length     // "fmt " オフセット 0 サイズ 4
                + 4                         // チャンクデータのサイズ オフセット 4 サイズ 4
                                            // 以下はFmt部のサイズ
                + 2                         // Format ID オフセット 8  サイズ 2
                + 2                         // チャンネル数{1:モノラル，2：ステレオ} オフセット 10 サイズ 2
                + 4                         // サンプリング周波数 オフセット 12 サイズ 4
                + 4                         // データ転送速度 オフセット 16 サイズ 4
                + 2                         // ブロックサイズ オフセット 20 サイズ 2
                + 2                         // サンプルあたりのビット数 オフセット 22 サイズ 2
                + ((exSize_ > 0) ? 
                    (UInt32)(2 + exPart_.Length)    // 拡張用領域のデータが書き込まれている場合はサイズ属性分（2byte）と拡張バイト数足す形でオフセットを使用している。
                    : 0);
            return sum;
        }

        /// <summary>
        /// ストリームからデータをロードします。
        /// </summary>
        /// <param name="reader">バイナリファイル読み込みクラスの参照</param>
        /// <returns>成功 : true, 失敗 : false</returns>
        public bool ReadFromBinaryReader(BinaryReader reader)
        {
            try
            {
                // BinaryReader reads little-endian, and the ID takes as many bytes as the current
                // ID array holds.
                chunkID_ = reader.ReadBytes(chunkID_.Length);
                chunkSize_ = reader.ReadUInt32();
                // strtPos is the first byte after the size field, the base for the seek to the
                // next chunk.
                long strtPos = reader.BaseStream.Position;       // チャンクデータを読み込む開始位置を保持

                formatID_ = reader.ReadUInt16();
                channels_ = reader.ReadUInt16();
                samplesPerSec_ = reader.ReadUInt32();
                bytesPerSec_ = reader.ReadUInt32();
                blockAlign_ = reader.ReadUInt16();
                bitsPerSample_ = reader.ReadUInt16();

                // The extra-size field is read only for non-PCM formats whose chunk holds it. For
                // PCM, any bytes beyond the 16 standard ones are skipped by the seek below.
                if (formatID_ != 1 && chunkSize_ >= 18)
                {
                    // LinearPCM以外の形式の場合
                    exSize_ = reader.ReadUInt16();

                    // ReadBytes can return fewer than exSize_ bytes at the end of the stream, and
                    // the shorter array is kept.
                    if(exSize_ > 0)
                    {
                        // 拡張部分がある場合
                        exPart_ = new byte[exSize_];
                        exPart_ = reader.ReadBytes(exSize_);
                    }
                }

                // チャンクサイズに基づいて、次のチャンクの先頭位置へ移動する。
                reader.BaseStream.Position = strtPos + this.chunkSize_;

                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveFmtChunk.ReadFromBinaryReader)\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }

        #region ファイルからの出力

        /// <summary>
        /// ストリームへFmtチャンク情報をセーブします。
        /// </summary>
        /// <param name="writer">バイナリファイル書き出しクラスのインスタンス参照</param>
        /// <returns>成功 : true, 失敗 : false</returns>
        public bool WriteByBinaryWriter(BinaryWriter writer)
        {
            try
            {
                // バイト数のはずだが、再計算。
                bytesPerSec_ = samplesPerSec_ * bitsPerSample_ / 8 * channels_;
                // Example: 48000 Hz stereo at 16 bits gives 48000 × 16 / 8 × 2 = 192000 bytes per
                // second and a BlockAlign of 4.
                blockAlign_ = (UInt16)((bitsPerSample_ / 8) * channels_);
                // The size is recomputed from the fields written below, without the ID and size.
                chunkSize_ = GetSize() - (UInt32)chunkID_.Length - 4;

                //"fmt "の書き込み
                writer.Write(chunkID_);
                //データサイズの書き込み
                writer.Write(chunkSize_);
                // Fields go out in the same order ReadFromBinaryReader reads them, and
                // BinaryWriter writes them little-endian.
                writer.Write(formatID_);
                writer.Write(channels_);
                writer.Write(samplesPerSec_);
                writer.Write(bytesPerSec_);
                writer.Write(blockAlign_);
                writer.Write(bitsPerSample_);

                // The extension is written only for non-PCM formats with a non-zero size.
                if (formatID_ != 1 && exSize_ > 0)
                {
                    // LinearPCM以外の形式の場合
                    // 拡張部分がある場合
                    writer.Write(exSize_);
                    writer.Write(exPart_);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveFmtChunk.WriteWithBinaryWriter)\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }
        #endregion ファイル入出力系
    }
}
