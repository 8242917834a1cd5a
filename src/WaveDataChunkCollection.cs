/*
 * Holds the chunks of a wave file together with a decoded sample array, one int array per channel,
 * that all editing works on. SetChannelData decodes the "data" chunks into that array. The editing
 * methods then change it in place or replace it: silencing, cutting, padding, trimming,
 * normalizing, noise reduction, mono conversion and split markers. SetChannelDataToChunkData
 * encodes it back into one "data" chunk before WriteByBinaryWriter writes every chunk out. The
 * silence tests share one rule: a sample is loud when its magnitude exceeds the volume threshold,
 * and CheckNoise decides whether a loud sample sits in a window sparse enough to count as noise.
 * CheckBlank, ClipSoundFromChannelData and SetSplitMarker are built on that rule.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    /// <summary>
    /// WaveファイルのDataチャンク部コレクションのクラスです。
    /// </summary>
    public class WaveDataChunkCollection : WaveOperation
    {
        /// <summary>
        /// Chunks are kept in the order added. Only those whose ID reads "data" feed or receive
        /// samples; the rest pass unchanged to WriteByBinaryWriter.
        /// </summary>
        private List<WaveDataChunk> datas_;             // Waveファイルのデータチャンク群
        /// <summary>
        /// Indexed as [channel][frame]. Methods that need a single length across channels use
        /// GetChannelDataCount, which takes the shortest channel.
        /// </summary>
        private int[][] channelDatas_;                  // Waveデータチャンクを読み込んだチャンネルデータ。
        /// <summary>
        /// SetSplitMarker stores its marker positions here as frame indices into channelDatas_.
        /// </summary>
        private MarkerDataCollection markers_;          // マーカーデータコレクション

        /// <summary>
        /// クラスのコンストラクタです。
        /// </summary>
        public WaveDataChunkCollection()
        {
            datas_ = new List<WaveDataChunk>();
            channelDatas_ = null;
            markers_ = new MarkerDataCollection();
            // Clear swaps the null set just above for an empty channel array, so a new object has
            // zero channels and GetChannelDataCount reports -1.
            Clear();
        }

        /// <summary>
        /// チャンネルデータにアクセスするプロパティです。
        /// </summary>
        public int[][] ChannelDatas
        {
            get { return channelDatas_; }
            set { channelDatas_ = value; }
        }

        /// <summary>
        /// List<WaveDataChunk> list プロパティです。
        /// </summary>
        public List<WaveDataChunk> Datas
        {
            get{return datas_;}
            set{datas_ = value;}
        }

        /// <summary>
        /// マーカーコレクションアクセスプロパティです。
        /// </summary>
        public MarkerDataCollection Markers
        {
            get { return markers_; }
            set { markers_ = value; }
        }

        /// <summary>
        /// リストへの追加メソッドです。
        /// </summary>
        /// <param name="data">追加するWaveDataChunkデータ</param>
        public void Add(WaveDataChunk data)
        {
            datas_.Add(data);
        }

        /// <summary>
        /// マーカーの追加メソッドです。
        /// </summary>
        /// <param name="pos">挿入するマーカーの位置</param>
        public void AddMarker(int pos)
        {
            // Markers added here get an empty name, unlike the numbered names SetSplitMarker
            // gives.
            markers_.Add(new MarkerData(pos, ""));
        }

        /// <summary>
        /// リストを空にして初期化します。
        /// </summary>
        public void Clear()
        {
            datas_.Clear();
            // An empty jagged array, not null: loops over channels do nothing and
            // GetChannelDataCount returns -1.
            channelDatas_ = new int[0][];
            markers_.Clear();
        }

        /// <summary>
        /// マーカーをクリアします。
        /// </summary>
        public void ClearMarker()
        {
            markers_.Clear();
        }

        /// <summary>
        /// 指定位置を無音化にします。
        /// </summary>
        /// <param name="indexFrom">開始位置</param>
        /// <param name="indexTo">終了位置</param>
        public void BeSilentRegion(int indexFrom, int indexTo)
        {
            // dataLen is the last valid frame index of the shortest channel. Both ends are clamped
            // into 0..dataLen and the range is inclusive. Example: with 1000 frames, indexFrom -5
            // and indexTo 2000 zero frames 0..999; if begin ends up above end, nothing changes.
            var dataLen = this.GetChannelDataCount() - 1;
            int begin = indexFrom < 0 ? 0 : indexFrom > dataLen ? dataLen : indexFrom;
            int end = indexTo < 0 ? 0 : indexTo > dataLen ? dataLen : indexTo;
            for (int i = 0; i < channelDatas_.Length; i++)
            {
                for (int j = begin; j <= end; j++)
                    channelDatas_[i][j] = 0;
            }
        }

        /// <summary>
        /// 全チャンネルの平均値、または指定チャンネルのデータを用いてモノラル化します。
        /// </summary>
        /// <param name="fmt">Wavファイルのフォーマットクラスの参照</param>
        /// <param name="monoChannel">単一化の基となるチャンネル番号<br/>
        /// [0,全チャンネルの平均値；1以上、指定チャンネル番号]</param>
        public void ConvertToMonophonic(WaveFmtChunk fmt, int monoChannel)
        {
            // The mixed result is as long as the shortest channel, so longer channels lose their
            // extra frames.
            int n = this.GetChannelDataCount();

            int[] ret = new int[n];

            // Channel 0 means an average. Each sample is divided by the channel count before
            // summing, then truncated toward zero. Example: stereo samples 1000 and -3 give 500 +
            // -1.5 = 498.5, stored as 498.
            if (monoChannel == 0)
            {
                for (int j = 0; j < n; j++)
                {
                    float f = 0;
                    for (int i = 0; i < fmt.Channels; i++)
                    {
                        f += ((float)channelDatas_[i][j] / (float)fmt.Channels);
                    }
                    ret[j] = (int)(f);
                }
            }
            else
            {
                // Any other value is a 1-based channel number. That channel's array object is
                // reused, not copied, and keeps its own full length.
                ret = channelDatas_[monoChannel - 1];
            }

            channelDatas_ = new int[1][];
            channelDatas_[0] = ret;

            // fmt is updated in place so later encoding and writing use one channel. Example:
            // 44100 Hz at 16 bits gives 88200 bytes per second and BlockAlign 2.
            fmt.Channels = 1;
            fmt.BytesPerSec = fmt.SamplesPerSec * fmt.BitsPerSample / 8 * fmt.Channels;
            fmt.BlockAlign = (ushort)(fmt.BitsPerSample / 8 * fmt.Channels);
        }

        /// <summary>
        /// 指定領域をチャンネルデータから削除します。
        /// </summary>
        /// <param name="indexFrom">削除の開始添字</param>
        /// <param name="indexTo">削除の終端添字</param>
        public void CutRegion(int indexFrom, int indexTo)
        {
            // Clamping matches BeSilentRegion, and the removed range indexFrom..indexTo is
            // inclusive.
            var dataLen = this.GetChannelDataCount() - 1;
            int begin = indexFrom < 0 ? 0 : indexFrom > dataLen ? dataLen : indexFrom;
            int end = indexTo < 0 ? 0 : indexTo > dataLen ? dataLen : indexTo;
            // arraySize is the number of frames kept. Example: 1000 frames (dataLen 999) with
            // 100..199 cut gives 999 - 99 = 900.
            int arraySize = dataLen - (end - begin);
            for (int i = 0; i < channelDatas_.Length; i++)
            {
                if (arraySize <= 0)
                {
                    // The whole range was removed, so every channel becomes an empty array.
                    channelDatas_[i] = new int[]{};
                }
                else if (begin == 0)
                {
                    // Cutting from the start keeps only the frames after end.
                    int[] tmp = new int[arraySize];
                    Array.Copy(channelDatas_[i], end + 1, tmp, 0, (channelDatas_[i].Length - end - 1));
                    channelDatas_[i] = tmp;
                }
                else if (end == dataLen)
                {
                    // Cutting to the last frame keeps the first arraySize frames, which equals
                    // begin.
                    int[] tmp = new int[arraySize];
                    Array.Copy(channelDatas_[i], tmp, arraySize);
                    channelDatas_[i] = tmp;
                }
                else
                {
                    // A middle cut joins the head 0..begin-1 with the tail after end. In the
                    // example above that is 100 frames plus 800 into a 900-frame array.
                    int[] tmp = new int[arraySize];
                    Array.Copy(channelDatas_[i], tmp, begin);
                    Array.Copy(channelDatas_[i], end + 1, tmp, begin, (channelDatas_[i].Length - end - 1));
                    channelDatas_[i] = tmp;
                }
            }
        }

        /// <summary>
        /// 各チャンネルの音声データの前後に無音区間を追加する。<br/>
        /// </summary>
        /// <param name="fmt">Wavファイルのフォーマットクラスの参照</param>
        /// <param name="blankTime">無音区間の長さ（ミリ秒）</param>
        public void AddSilenceToChannelData(WaveFmtChunk fmt, int blankTime)
        {
            // Frames per channel for blankTime milliseconds. Example: 44100 Hz and 500 ms give
            // 22050 frames on each side, for mono and stereo alike.
            int addBlankCount = (int)((long)fmt.SamplesPerSec * blankTime / 1000);

            // The loop runs over fmt.Channels, so that count must not exceed the number of channel
            // arrays.
            for (int i = 0; i < fmt.Channels; i++)
            {
                int[] tmp = new int[channelDatas_[i].Length + addBlankCount * 2];
                // The new array starts zero-filled, so copying the samples at offset addBlankCount
                // leaves addBlankCount silent frames before them and after them.
                Array.Copy(channelDatas_[i], 0, tmp, addBlankCount, channelDatas_[i].Length);
                channelDatas_[i] = tmp;
            }
        }

        /// <summary>
        /// 指定位置から先に音声以上の波形データの含まれない領域がどれだけあるかを判定します
        /// まずは簡易的に判定する。。
        /// </summary>
        /// <param name="volumeThreshold">ボリューム閾値</param>
        /// <param name="noiseThreshold">ノイズ閾値</param>
        /// <param name="blankTime">判定する無音区間の長さ（ミリ秒）</param>
        /// <param name="datasPerthreshold">1秒当たりの時間閾値から求める判定ブロックの長さ</param>
        /// <param name="dataLen">検査するチャンネルデータの長さ</param>
        /// <param name="index">検査開始位置</param>
        /// <returns>無音区間の長さ</returns>
        public int CheckBlank(float volumeThreshold, float noiseThreshold, 
            int blankTime, int datasPerthreshold, int dataLen, int index)
        {
            int resultNumber = index;   // 無音区間がが終わる位置
                                        // （そこ以降は存在するので、それ以前までは無音区間となるはず）
            // とりあえずi位置のデータは無音区画に存在するものとする。
            for (int i = index; i < dataLen; i++)
            {
                bool result = true;
                // A frame counts as blank only when the sample of every channel is either within
                // ±volumeThreshold or loud but judged noise by CheckNoise; the first frame failing
                // this ends the scan.
                for (int j = 0; j < channelDatas_.Length; j++)
                {
                    int data = channelDatas_[j][i];
                    if (data > volumeThreshold || data < -volumeThreshold)
                    {
                        if (!CheckNoise(volumeThreshold, noiseThreshold, datasPerthreshold, channelDatas_[j], i))
                        {
                            result = false;
                            break;
                        }
                    }
                }
                if (!result)
                    break;

                resultNumber = i;
            }
            // The result is the offset of the last blank frame, one less than the number of blank
            // frames. Example: index 10 with frames 10, 11 and 12 blank and 13 loud gives 12 - 10
            // = 2. A loud frame at index gives 0, the same as a single blank frame.
            return resultNumber - index;
        }

        /// <summary>
        /// 閾値位置からみてブーンとなるだけのノイズかどうかを判定します。<br/>
        /// </summary>
        /// <param name="volumeThreshold">音量閾値</param>
        /// <param name="noiseThreshold">ノイズ閾値</param>
        /// <param name="datasPerthreshold">1秒当たりの時間閾値から求める判定ブロックの長さ</param>
        /// <param name="datas">チェックするチャンネルデータ</param>
        /// <param name="index">ノイズかどうかを調べる開始時間</param>
        /// <returns>判定結果<br/>
        /// [true:ノイズ;false:指定部分が無音区画＋ノイズではない波形データ]</returns>
        public bool CheckNoise(float volumeThreshold, float noiseThreshold, 
            int datasPerthreshold, int[] datas, int index)
        {
            // A missing channel is never treated as noise.
            if (datas == null)
                return false;

            // The window reaches datasPerthreshold/2 frames on each side of index, clamped to the
            // array. Example: 441 gives 220 frames before and after.
            int begin = index - datasPerthreshold / 2;
            if (begin < 0)
                begin = 0;
            int end = index + datasPerthreshold / 2;
            if (end >= datas.Length)
                end = datas.Length - 1;

            // 閾値ボリュームを越えたカウント
            int overVolumeCount = 0;
            for (int i = begin; i <= end; i++)
            {
                if (datas[i] > volumeThreshold || datas[i] < -volumeThreshold)
                    overVolumeCount++;
            }

            // The limit uses the nominal window width even when the window was clamped near an
            // end. Example: 441 frames and noiseThreshold 10 give 44.1, so 44 loud samples mean
            // noise and 45 do not.
            return overVolumeCount < (datasPerthreshold * noiseThreshold / 100f);
        }

        /// <summary>
        /// 先頭と末尾の無音区間（ノイズ区間を含む）を調べて切り捨てます．<br/>
        /// 切り取り後のチャンネルデータも更新されます．
        /// </summary>
        /// <param name="fmt">Wavファイルのフォーマットクラスの参照</param>
        /// <param name="volumeThreshold">音量閾値（整数化された値に基づく）</param>
        /// <param name="timeThreshold">閾値時間（ミリ秒に基づく）無音区間と判定する長さの閾値</param>
        /// <param name="noiseThreshold">ノイズ閾値
        /// [0.0-100.0],判定基準切り替え値＝timeThreshold*noiseThreshold/100.0</param>
        /// <param name="blankTime">閾値に基づいて無音区間と判定した部分から、前後で真に無音である
        /// とみなす間隔（ミリ秒)</param>
        public void ClipSoundFromChannelData(WaveFmtChunk fmt, float volumeThreshold, int timeThreshold, 
            float noiseThreshold, int blankTime)
        {
            int minChannnelDataCount = GetChannelDataCount();
            // Zero channels (-1) or an empty channel leaves the data unchanged.
            if (minChannnelDataCount <= 0)
            {
                return; // データ無し
            }
            float samplesPerSec = (float)fmt.SamplesPerSec;
            float samplesPerMiliSec = samplesPerSec / 1000f;
            // Window length in frames. Example: 44100 Hz and 10 ms give 44.1 × 10 = 441.
            int datasPerthreshold = (int)(samplesPerMiliSec * timeThreshold);
            int beginPos = -1;
            int endPos = -1;
            
            // beginPos ends up as the shortest channel length, and both scans below stay within
            // it.
            for (int i = 0; i < channelDatas_.Length; i++)
            {
                if (beginPos == -1 || beginPos > channelDatas_[i].Length)
                    beginPos = channelDatas_[i].Length;
                if (endPos == -1 || endPos < channelDatas_[i].Length)
                    endPos = channelDatas_[i].Length;
            }

            // 先頭から、切るべき無音区画を調べる

            int indexOfSound = -1;

            // Forward scan: indexOfSound becomes the first frame where some channel has a loud
            // sample that CheckNoise does not call noise.
            for (int i = 0; i < beginPos; i++)
            {
                // A noise run skipped to the end leaves i past the data, so no channel is read
                // there. The backward scan below stops at -1 the same way.
                for (int j = 0; j < channelDatas_.Length && i < beginPos; j++)
                {
                    float volume = channelDatas_[j][i];
                    if (volume > volumeThreshold || volume < -volumeThreshold)
                    {
                        // For a loud sample judged noise, i is pushed past the run of loud samples
                        // in that channel, so the scan goes on after the noise burst.
                        if (CheckNoise(volumeThreshold, noiseThreshold, datasPerthreshold, channelDatas_[j], i))
                        {
                            // 指定時間分 or 指定時間間に存在する波形データの大半が無音データの場合、本番で音声データはないと判定し、
                            // 無音区画とみなす。
                            for (int sampleDataCount = i; sampleDataCount < channelDatas_[j].Length; sampleDataCount++)
                            {
                                int dat = channelDatas_[j][sampleDataCount];
                                if (dat <= volumeThreshold &&
                                    dat >= -volumeThreshold)
                                {
                                    break;
                                }
                                i++;
                            }
                        }
                        else
                        {
                            if (indexOfSound != -1 && indexOfSound <= i)
                                break;

                            // 前の方に短い音声データがあるがとりあえずスルー。
                            indexOfSound = i;
                            break;
                        }
                    }
                }
                // The forward scan ends as soon as a start of sound is found.
                if (indexOfSound >= 0)
                    break;
            }

            // 末尾に向かって無音区画を調べる
            int indexOfStop = -1;
            // Backward scan from the last frame of the shortest channel: indexOfStop becomes the
            // last frame holding a loud sample that is not noise.
            for (int i = beginPos - 1; i >= 0; i--)
            {
                for (int j = 0; j < channelDatas_.Length && i >= 0; j++)
                {
                    float volume = channelDatas_[j][i];
                    if (volume > volumeThreshold || volume < -volumeThreshold)
                    {
                        if (CheckNoise(volumeThreshold, noiseThreshold, datasPerthreshold, channelDatas_[j], i))
                        {
                            // 指定時間分 or 指定時間間に存在する波形データの大半が無音データの場合、本番で音声データはないと判定し、
                            // 無音区画とみなす。
                            for (int sampleDataCount = i; sampleDataCount >= 0; sampleDataCount--)
                            {
                                int dat = channelDatas_[j][sampleDataCount];
                                if (dat <= volumeThreshold &&
                                    dat >= -volumeThreshold)
                                {
                                    break;
                                }
                                i--;
                            }
                        }
                        else
                        {
                            if (indexOfStop >= i)
                                break;

                            // 前の方に短い音声データがあるがとりあえずスルー。
                            indexOfStop = i;
                            break;
                        }
                    }
                }
                if (indexOfStop >= 0)
                    break;
            }

            // Each channel is first cut back to frames 0..indexOfStop and only then loses its
            // first indexOfSound frames; doing the resize first keeps indexOfSound counted from
            // the original start. Example: 1000 frames with sound over 100..899 resize to 900,
            // then 800 frames are copied from index 100. If no sound is found in either scan, the
            // arrays stay as they are.
            for (int i = 0; i < channelDatas_.Length; i++)
            {
                if (indexOfStop >= 0)
                {
                    Array.Resize<int>(ref channelDatas_[i], indexOfStop + 1);
                }

                if (indexOfSound >= 0)
                {
                    int[] newChannelData = new int[channelDatas_[i].Length - indexOfSound];
                    Array.Copy(channelDatas_[i], indexOfSound, newChannelData, 0, channelDatas_[i].Length - indexOfSound);
                    channelDatas_[i] = newChannelData;
                }
            }
        }

        /// <summary>
        /// チャンネル内の最も短いのデータ数を返します。
        /// </summary>
        /// <returns>もっとも短い配列長。 チャンネルデータがない場合は -1 を返す。</returns>
        public int GetChannelDataCount()
        {
            // Returns -1 when channelDatas_ is null or has no channels, and 0 if any channel is
            // empty.
            int n = -1;
            if (channelDatas_ != null)
            {
                for (int i = 0; i < channelDatas_.Length; i++)
                {
                    if (n < 0)
                        n = channelDatas_[i].Length;
                    else if (n > channelDatas_[i].Length)
                        n = channelDatas_[i].Length;
                }
            }
            return n;
        }

        #region チャンネルデータへのアプリケーション処理の結果を

        /// <summary>
        /// すべてのチャンネルデータに対して最大ボリューム値への正規化処理を行います。
        /// </summary>
        /// <param name="fmt">Wavファイルのフォーマットクラスの参照</param>
        public void NormalizeChannelData(WaveFmtChunk fmt)
        {
            int minChannnelDataCount = GetChannelDataCount();
            if (minChannnelDataCount <= 0)
                return; // データ無し
            // Target peak for the sample width, for example 32767 at 16 bits.
            int maxVolumeThpw
                = fmt.GetMaxIntVolume();
            // 各チャンネルごとに実施する。
            for (int i = 0; i < fmt.Channels; i++)
            {
                // 各チャンネルにて最大・最低ボリュームを求める
                int maxVolumeValue = 0;
                int minVolumeValue = 0;
                // Both extremes start at 0, so the minimum only takes negative samples and the
                // maximum only positive ones.
                for (int j = 0; j < channelDatas_[i].Length; j++)
                {
                    int dat = channelDatas_[i][j];
                    if (dat < minVolumeValue)
                        minVolumeValue = dat;
                    else if (dat > maxVolumeValue)
                        maxVolumeValue = dat;
                }

                int currentMaxVolumeValue;
                // The larger magnitude of the two extremes sets the scale, so the loudest sample
                // of either sign reaches the target.
                if (Math.Abs(minVolumeValue) > Math.Abs(maxVolumeValue))
                    currentMaxVolumeValue = Math.Abs(minVolumeValue);
                else
                    currentMaxVolumeValue = Math.Abs(maxVolumeValue);

                if (currentMaxVolumeValue == 0)
                    continue;   // 無音のチャンネルは変更しない

                // Example: a peak of 16384 at 16 bits gives f ≈ 1.99994, so 16384 becomes 32766
                // after truncation toward zero.
                float f = (float)maxVolumeThpw / currentMaxVolumeValue;

                // 係数だけサンプルデータに乗算する。
                for (int j = 0; j < channelDatas_[i].Length; j++)
                {
                    channelDatas_[i][j] = (int)(channelDatas_[i][j] * f);
                    // Only values above maxVolumeThpw are clamped; there is no matching lower
                    // clamp.
                    if (channelDatas_[i][j] > maxVolumeThpw)
                    {
                        channelDatas_[i][j] = maxVolumeThpw;
                    }
                }
            }
        }

        /// <summary>
        /// 指定した長さ以下、かつ音声以上の波形データの含まれない区間のノイズ除去します
        /// </summary>
        /// <param name="fmt">Wavファイルのフォーマットクラスの参照</param>
        /// <param name="volumeThreshold">ボリューム閾値</param>
        /// <param name="timeThreshold">時間閾値</param>
        /// <param name="noiseThreshold">ノイズ定義閾値</param>
        public void ReduceChannelDataNoise(WaveFmtChunk fmt, 
            float volumeThreshold, int timeThreshold, float noiseThreshold)
        {
            int minChannnelDataCount = GetChannelDataCount();
            if (minChannnelDataCount <= 0)
                return; // データ無し

            // This gives samples per second over all channels. The truncation of
            // (int)dataPerMiliSec happens before the multiply.
            float dataPerSec = (long)fmt.BytesPerSec / fmt.BytesPerSample;
            float dataPerMiliSec = dataPerSec / 1000f;
            // The cast applies before the multiply. Example: 44100 Hz stereo 16-bit has
            // BytesPerSec 176400 and BytesPerSample 2, giving 88200 per second, 88.2 per ms
            // truncated to 88, and 880 for 10 ms.
            int datasPerthreshold = (int)dataPerMiliSec * timeThreshold;   // 時間閾値の判定ブロック分長

            // 各チャンネルごとに実施する。
            for (int i = 0; i < channelDatas_.Length; i++)
            {
                // ボリューム閾値以下のボリュームの波形を走査する
                int j = 0;
                // Each branch below advances j itself, so j moves only through those branches.
                while (j < channelDatas_[i].Length)
                {
                    int dat = channelDatas_[i][j];
                    // Samples within the volume threshold are forced to exactly 0, not just left
                    // quiet.
                    if (dat <= volumeThreshold && dat >= -volumeThreshold)
                    {
                        channelDatas_[i][j++] = 0;
                    }
                    else if (CheckNoise(volumeThreshold, noiseThreshold, datasPerthreshold, channelDatas_[i], j))
                    {
                        // ノイズと判定した波形データは無音区画に書き換える
                        int unreferencedLength = 0;
                        // Noise branch: the run of loud samples starting at j is zeroed, up to
                        // datasPerthreshold samples, stopping at the first quiet sample or the
                        // array end; j then moves past the zeroed samples.
                        for (int sampleDataCount = j;
                            sampleDataCount < j + datasPerthreshold;
                            sampleDataCount++)
                        {

                            if (sampleDataCount >= channelDatas_[i].Length ||
                                (channelDatas_[i][sampleDataCount] <= volumeThreshold &&
                                channelDatas_[i][sampleDataCount] >= -volumeThreshold))
                            {
                                break;
                            }
                            
                            channelDatas_[i][sampleDataCount] = 0;
                            unreferencedLength = unreferencedLength + 1;    // セットされたカウントを加算する。
                        }
                        j += unreferencedLength;
                    }
                    else
                    {
                        // Real sound: the whole loud run is skipped unchanged, leaving j at the
                        // next quiet sample or at the array end.
                        while((dat > volumeThreshold || dat < -volumeThreshold))
                        {
                            j++;
                            if (j >= channelDatas_[i].Length)
                                break;

                            dat = channelDatas_[i][j];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 波形データからクリップノイズを除去します。<br/>
        /// 各サンプルデータ前後m個の信号の波形データに対して、制限値以下かどうかを調べる。<br/>
        /// 制限値以下だった場合は、その数をカウントする。<br/>
        /// （過半数）＞（ノイズ・ボリューム閾値；noiseThreshold）
        /// 上回っていれば制限値を超えている波形データをノイズとして判定。 <br/>
        /// 制限値以下の波形データの値を、前後m個の信号の中で制限値を越えていない
        /// 実在のサンプルデータの値の平均にする。
        /// </summary>
        /// <param name="fmt">Wavファイルのフォーマットクラスの参照</param>
        /// <param name="volumeThresholdValue">音量閾値</param>
        /// <param name="timeThreshold">ノイズとして認識する最大時間[ミリ秒]</param>
        /// <param name="noiseThreshold">ノイズ・ボリューム閾値</param>
        public void ReduceClipNoise(WaveFmtChunk fmt, 
            float volumeThresholdValue, int timeThreshold, float noiseThreshold)
        {
            // 前後の判定の幅を長さに換算。
            int dataLenOfTimeThreshold = (int)((long)fmt.SamplesPerSec * timeThreshold / 1000f);

            // 各チャンネルごとに実施する。
            for (int i = 0; i < channelDatas_.Length; i++)
            {
                // These hold running sums and counts of the non-negative and negative samples in a
                // forward window of dataLenOfTimeThreshold samples. The window is built fully at j
                // == 0, then grows by one at its end while samples remain and loses sample j at the
                // bottom of the loop.
                float avrUp = 0;
                float avrDown = 0;
                float avrTmpUp = 0;
                float avrTmpDown = 0;
                float cntUp = 0;
                float cntDown = 0;
                // The sums take the original samples, so a rewrite below does not change what
                // later leaves the window.
                int[] orgDatas = (int[])channelDatas_[i].Clone();
                // 制限値以下の波形を走査する。
                for (int j = 0; j < channelDatas_[i].Length; j++)
                {
                    // sumEnd is the exclusive end of the forward window
                    // j..j+dataLenOfTimeThreshold-1, clamped to the array length.
                    int sumEnd = (j + dataLenOfTimeThreshold <= channelDatas_[i].Length) ? j + dataLenOfTimeThreshold : channelDatas_[i].Length;
                    if (j == 0)
                    {
                        for (int k = j; k < sumEnd; k++)
                        {
                            if (channelDatas_[i][k] >= 0)
                            {
                                avrTmpUp += channelDatas_[i][k];
                                cntUp++;
                            }
                            else
                            {
                                avrTmpDown += channelDatas_[i][k];
                                cntDown++;
                            }
                        }
                    }
                    else if (j + dataLenOfTimeThreshold <= channelDatas_[i].Length)
                    {
                        if (orgDatas[sumEnd - 1] >= 0)
                        {
                            avrTmpUp += orgDatas[sumEnd - 1];
                            cntUp++;
                        }
                        else
                        {
                            avrTmpDown += orgDatas[sumEnd - 1];
                            cntDown++;
                        }
                    }

                    // avrUp and avrDown are the means of the non-negative and the negative samples
                    // in the current window. A zero count makes this float division give NaN or
                    // infinity instead of throwing.
                    avrUp = avrTmpUp / cntUp;
                    avrDown = avrTmpDown / cntDown;

                    int dat = channelDatas_[i][j];

                    // Only samples beyond ±volumeThresholdValue are tested as clip noise.
                    if (dat > volumeThresholdValue || dat < -volumeThresholdValue)
                    {
                        float restriction = 0.3f;   // とりあえず、制限値以下かどうかを判定する基準の値。
                        // The run search is bounded to half the window length on each side of j,
                        // clamped to the array.
                        int strtIndex = ((j - dataLenOfTimeThreshold / 2) < 0) ?
                            0 : (j - dataLenOfTimeThreshold / 2);
                        int endIndex = ((j + dataLenOfTimeThreshold / 2) > (channelDatas_[i].Length - 1)) ?
                            channelDatas_[i].Length - 1 : (j + dataLenOfTimeThreshold / 2);

                        int tmpStrt = -1;
                        int tmpEnd = j;

                        int e = 0;

                        // Walks back from j, including j, while the sample divided by the mean of
                        // its own sign has a magnitude of at least 0.3; e counts the run and
                        // tmpStrt marks its start. tmpStrt stays -1 when sample j itself fails the
                        // test.
                        for (int k = j; k >= strtIndex; k--)
                        {
                            float tmpDat = 0;
                            if (channelDatas_[i][k] >= 0)
                            {
                                tmpDat = channelDatas_[i][k] / avrUp;
                            }
                            else
                            {
                                tmpDat = channelDatas_[i][k] / avrDown;
                            }
                            if (tmpDat < restriction && tmpDat > -restriction)
                            {
                                break;
                            }
                            e++;
                            tmpStrt = k;
                        }
                        // Extends the same run forward from j+1, with tmpEnd marking its last
                        // sample.
                        for (int k = j + 1; k <= endIndex; k++)
                        {
                            float tmpDat = 0;
                            if (channelDatas_[i][k] >= 0)
                            {
                                tmpDat = channelDatas_[i][k] / avrUp;
                            }
                            else
                            {
                                tmpDat = channelDatas_[i][k] / avrDown;
                            }
                            if (tmpDat < restriction && tmpDat > -restriction)
                            {
                                break;
                            }
                            e++;
                            tmpEnd = k;
                        }

                        // 制約条件を満たす音声以下の波形データをノイズとして書き換える
                        if (tmpStrt >= 0 && (float)e / dataLenOfTimeThreshold * 100 <= noiseThreshold)
                        {
                            for (int k = tmpStrt; k <= tmpEnd; k++)
                            {
                                // Each rewritten sample takes the truncated mean of its own sign
                                // from the current window.
                                if (channelDatas_[i][k] >= 0)
                                {
                                    channelDatas_[i][k] = (int)avrUp;
                                }
                                else
                                {
                                    channelDatas_[i][k] = (int)avrDown;
                                }
                            }
                        }
                    }

                    // Sample j leaves the window here, with the same original value that entered.
                    if (orgDatas[j] >= 0)
                    {
                        avrTmpUp -= orgDatas[j];
                        cntUp--;
                    }
                    else
                    {
                        avrTmpDown -= orgDatas[j];
                        cntDown--;
                    }
                }
            }
        }

        #endregion チャンネル内にアプリケーション処理をかけたデータのやり取り

        /// <summary>
        /// 指定位置のリストを削除します。
        /// </summary>
        /// <param name="index">削除する位置</param>
        public void RemoveAt(int index)
        {
            try
            {
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException, which is wrapped
                // below.
                datas_.RemoveAt(index);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveDataChunkCollection.RemoveAt)\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// ファイルからデータ読み込んだ DataChunk部分から チャンネルデータを取得します。<br/>
        /// 取得したデータはチャンネルデータに格納します。
        /// </summary>
        /// <param name="fmt">Wavフォーマットクラスの参照</param>
        /// <returns>取得できた Dataチャンク部の1チャンネル当たりのデータ数。
        /// チャンク情報データが無い場合は -1 を返す。</returns>
        public int SetChannelData(WaveFmtChunk fmt)
        {
            try
            {
                // Any earlier channel data is discarded. The arrays start as null per channel, and
                // they stay null if no "data" chunk is present.
                channelDatas_ = new int[fmt.Channels][];

                // サンプリングに用いるバイト数
                int bytesPerSample = fmt.BytesPerSample;

                // チャンネルデータ数
                int channelDataCount = -1;

                int regionStrtPosEachChunk = 0;   // 一つのチャンクブロックにおける、チャンク毎のデータ開始位置
                foreach (WaveDataChunk chunk in datas_)
                {
                    // Only chunks whose ID string is "data" hold samples; others are skipped.
                    if (!chunk.DataIDString.Equals("data"))
                        continue;

                    // チャンク以内のデータをチャンネル数で割って、一つのチャンクブロック内のチャンネル毎のデータ数を求める。
                    int dataCountEachChunk = chunk.ByteDatas.Length
                        / fmt.BytesPerSample / fmt.Channels;

                    // チャンクブロック内のチャンネルデータの確保（すでに確保されているなら再確保）
                    for (int i = 0; i < fmt.Channels; i++)
                    {
                        // Each channel grows by the frames of every "data" chunk, so several such
                        // chunks are joined in list order.
                        if (channelDatas_[i] == null)
                        {
                            channelDatas_[i] = new int[dataCountEachChunk];
                        }
                        else
                        {
                            Array.Resize<int>(ref channelDatas_[i], channelDatas_[i].Length + dataCountEachChunk);
                        }
                    }

                    //データのバイト数÷（ビット数＊チャンネル数）の条件を何回ループするか求める。
                    int regionStrtPos = 0;    // 1chunkにおける、各バイトデータ読み取り開始位置

                    int tmpChannnel = 0;  // サンプルデータのチャンネル数
                    // Every sample of the whole frames in the chunk is read. Samples are
                    // interleaved: channel 0, channel 1, ..., then the next frame.
                    for (; regionStrtPos < dataCountEachChunk * bytesPerSample * fmt.Channels; regionStrtPos += bytesPerSample)
                    {
                        // The sample's first and last byte positions are passed, so each read
                        // spans exactly bytesPerSample bytes.
                        int data = WaveData.ConvertBytesToInt(chunk.ByteDatas
                            , regionStrtPos, regionStrtPos + bytesPerSample - 1);
                        // regionStrtPosEachChunk is the frame index. It carries over from earlier
                        // chunks and moves on only after the last channel of a frame is stored.
                        channelDatas_[tmpChannnel][regionStrtPosEachChunk] = data;

                        if (tmpChannnel == (fmt.Channels - 1))
                            regionStrtPosEachChunk++;
                        tmpChannnel = ++tmpChannnel % fmt.Channels;
                    }

                    // channelDataCount stays -1 only when there is no "data" chunk; otherwise it is
                    // the frame total.
                    channelDataCount = Math.Max(channelDataCount, 0) + dataCountEachChunk;
                }
                return channelDataCount;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveDataChunkCollection.SetChannelData)\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// チャンネル内データを チャンク情報リストデータへ反映します。
        /// </summary>
        /// <param name="fmt">指定するチャンク情報の参照</param>
        /// <returns>成功:true,失敗:false</returns>
        public bool SetChannelDataToChunkData(WaveFmtChunk fmt)
        {
            try
            {
                int indexFrom = 0;
                // All frames of the shortest channel are encoded. With no channels the count is
                // -1, and the indexFrom > indexTo check below returns false.
                int indexTo = GetChannelDataCount();

                return SetPartChannelDataToChunkData(fmt, indexFrom, indexTo);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveDataChunkCollection.SetChannelDataToChunkData)\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// チャンネル内データを チャンク情報リストデータへ反映します。
        /// </summary>
        /// <param name="fmt">指定するチャンク情報の参照</param>
        /// <param name="indexFrom">指定チャンネルデータ内の転送開始位置</param>
        /// <param name="indexTo">指定チャンネルデータ内の終端位置</param>
        /// <returns>成功:true,失敗:false</returns>
        public bool SetChannelDataToChunkData(WaveFmtChunk fmt, int indexFrom, int indexTo)
        {
            try
            {
                return SetPartChannelDataToChunkData(fmt, indexFrom, indexTo);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveDataChunkCollection.SetChannelDataToChunkData)\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// チャンネル内データを チャンク情報リストデータへ反映します。
        /// </summary>
        /// <param name="fmt">指定するチャンク情報の参照</param>
        /// <param name="indexFrom">指定チャンネルデータ内の転送開始位置</param>
        /// <param name="indexTo">指定チャンネルデータ内の終端位置</param>
        /// <returns>成功:true,失敗:false</returns>
        public bool SetPartChannelDataToChunkData(WaveFmtChunk fmt, int indexFrom, int indexTo)
        {
            try
            {
                // Null data, too few channel arrays, or a reversed range give false; errors during
                // encoding are thrown wrapped instead.
                if (channelDatas_ == null)
                    return false;

                if (channelDatas_.Length < (fmt.Channels - 1))
                    return false;

                if (indexFrom > indexTo)
                    return false;

                // チャンク情報の初期化
                int len = indexTo - indexFrom;
                // The size is (indexTo - indexFrom) frames, the ones the loop below fills. For
                // example, indexTo = 100 with indexFrom = 0 gives 100 frames.
                UInt32 elementCount = (UInt32)(len * fmt.BytesPerSample * fmt.Channels); ;
                int oldDataLen = (int)elementCount;

                // For samples wider than 2 bytes, whole frames are added until the byte count is
                // even. Example: 3 frames of 24-bit mono are 9 bytes, which become 12.
                if (fmt.BytesPerSample > 2)
                {
                    int tmp = 0;
                    Math.DivRem((int)elementCount, 2, out tmp);
                    while (tmp != 0)
                    {
                        elementCount += ((UInt32)(fmt.BytesPerSample * fmt.Channels));
                        Math.DivRem((int)elementCount, 2, out tmp);
                    }
                }

                // チャンクデータを生成
                // DataIDはdataの固定Byte配列
                WaveDataChunk dat = null;
                // The first "data" chunk is reused. If there is none, one with the ASCII ID "data"
                // is made and appended to the end of the list.
                foreach (WaveDataChunk tkn in datas_)
                {
                    if (tkn.DataIDString.Equals("data"))
                    {
                        dat = tkn;
                        break;
                    }
                }
                if(dat == null)
                {
                    dat = new WaveDataChunk();
                    Byte[] SrceDatas = Encoding.Unicode.GetBytes("data");
                    dat.DataID = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, SrceDatas);
                    datas_.Add(dat);
                }
               
                // A fresh array replaces the chunk's earlier bytes, and DataSize includes any
                // padding frames.
                dat.ByteDatas = new Byte[elementCount];    // メモリの解放は、GC時の処理とする。

                dat.DataSize = elementCount;

                // Only the padding bytes past the encoded frames are cleared here.
                for (int i = oldDataLen; i < elementCount; i++)
                {
                    dat.ByteDatas[i] = 0;
                }

                int cnt = 0;
                // Frames are written interleaved: every channel of frame k, then frame k+1.
                for (int k = indexFrom; k < indexTo; k++)
                {
                    for (int j = 0; j < fmt.Channels; j++)
                    {
                        int dataNum = 0;
                        // データが無い場合は0をセットする。
                        if (channelDatas_[j].Length > k)
                        {
                            dataNum = channelDatas_[j][k];
                        }

                        // Bytes are written low byte first (little-endian). Example: the 16-bit
                        // sample -2 gives 0xFE then 0xFF, since the shift keeps the sign bits.
                        for (int i = 0; i < fmt.BytesPerSample; i++)
                        {
                            dat.ByteDatas[cnt] = (byte)(dataNum & 0xff);
                            dataNum >>= 8;
                            cnt++;
                        }
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveDataChunkCollection.SetPartChannelDataToChunkData)\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }

        #region Split ロジック

        /// <summary>
        /// 指定長以上の無音区画位置にマーカーを挿入します。
        /// </summary>
        /// <param name="fmt">Wavファイルのフォーマットクラスの参照</param>
        /// <param name="volumeThreshold">音量閾値（整数化された値に基づく）</param>
        /// <param name="timeThreshold">閾値時間（ミリ秒に基づく）無音区間と判定する長さの閾値</param>
        /// <param name="noiseThreshold">ノイズ閾値
        /// [0.0-100.0],判定基準切り替え値＝timeThreshold*noiseThreshold/100.0</param>
        /// <param name="blankTime">マーカーを挿入する無音区間の最小の長さ（ミリ秒)</param>
        /// <returns>挿入したマーカー数</returns>
        public int SetSplitMarker(WaveFmtChunk fmt,
            float volumeThreshold, int timeThreshold, float noiseThreshold, int blankTime)
        {
            // Markers from earlier calls are dropped, so the collection and the return value cover
            // only this run.
            markers_.Clear();   // とりあえずマーカーリセット

            float samplePerSec = (float)fmt.SamplesPerSec;
            // Example: 44100 Hz with 10 ms gives 441 frames, and blankTime 500 gives a minBlankLen
            // of 22050.
            int datasPerthreshold = (int)(samplePerSec * timeThreshold / 1000f);  // 時間閾値の判定ブロック分長
            int minBlankLen = (int)(samplePerSec * blankTime / 1000f); // 挿入するマーカー間隔の最小値

            int minCDataCount = GetMinChannelDataIndex(channelDatas_);
            int resultCount = 0;
            for (int i = 0; i < minCDataCount; i++)
            {
                int blankLen = CheckBlank(volumeThreshold, noiseThreshold, blankTime, datasPerthreshold, minCDataCount, i);
                // A marker needs a long enough run that neither starts at frame 0 nor reaches the
                // last frame. Example: i = 100000 and blankLen = 30000 put the marker at 115000,
                // named MarkerData.PREFIX + 1 for the first one.
                if (blankLen >= minBlankLen && i > 0 && (i + blankLen + 1) < minCDataCount)
                {
                    // 指定時間以上の無音区間が存在していたら、マーカーを挿入
                    // （ただしデータ先頭・末尾は除外）
                    markers_.Add(i + blankLen / 2, MarkerData.PREFIX + (++resultCount));
                }
                // i jumps to the run's last blank frame and the loop increment steps past it, so
                // each run is checked once; a blankLen of 0 advances i by one.
                i += blankLen;
            }
            return resultCount;
        }
        #endregion
        #region ファイル入出力系

        /// <summary>
        /// ファイルにリストデータを出力します。
        /// </summary>
        /// <param name="writer">ファイル出力クラス（バイナリ入出力）の参照</param>
        /// <returns>成功:true,失敗:false</returns>
        public bool WriteByBinaryWriter(BinaryWriter writer)
        {
            try
            {
                // Chunks are written in list order, each writing itself. A false return becomes an
                // exception, which the catch below wraps once more.
                foreach (WaveDataChunk dat in datas_)
                {
                    if (!dat.WriteByBinaryWriter(writer))
                    {
                        throw new System.Exception(
                            "(WaveDataChunkCollection.WriteByBinaryWriter(writer)" + "\n"
                            + "[datas_(" + dat.DataIDString + ").WriteByBinaryWriter(writer)]");
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveDataChunkCollection.WriteByBinaryWriter(writer)\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }
        #endregion ファイル入出力系
    }
}
