/*
 * Holds a RIFF/WAVE file in memory: the header IDs and size, one format chunk, a collection of
 * other chunks, and editing settings such as thresholds, blank time, channel choice and background
 * color. ReadFromFile clears the state, checks the RIFF and WAVE IDs, and reads each chunk. It
 * then calls SetChannelData, which builds the per-channel sample arrays that the editing, drawing
 * and marker methods work on. Editing and drawing turn a pixel x into a sample index by scaling
 * with the channel data count over the view width. WritePartData recomputes the format fields,
 * moves a sample range back into the chunks and writes the header and chunks; WriteData splits the
 * output at markers into numbered files.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Text;

#region Convert classes

namespace CYTAFEN.Devel.Application.WaveCutter
{
	/// <summary>
	/// WAV形式のファイルを格納する構造体
	/// 情報とraw音声データからなる
	/// </summary>
	public class WaveData : WaveOperation
	{
		#region Fields (WaveData)

		/// <summary>
		/// Each ID is four characters, matching the four-byte ID fields. Reading compares them with
		/// file bytes decoded as UTF-8, and writing converts them to ASCII bytes.
		/// </summary>
		public const string RIFF_ID = "RIFF";
		public const string WAVE_ID = "WAVE";
		public const string FMT_CHUNK_ID = "fmt ";
		public const string DATA_CHUNK_ID = "data";
		/// <summary>
		/// Bits per byte, used as the shift step in the little-endian converters.
		/// </summary>
		public const int BYTE_SIZE = 8;
		public const int CHUNK_ID_DATASIZE = 4;	// チャンクIDのデータサイズ
		public const int CHUNK_DATASIZE_DATASIZE = 4;	// チャンク中のデータ量を表すデータサイズ
		public const uint UINT32_MASK = 0xFFFFFFFF;	// uint32型のマスク値
		public const int BYTEDATA_BUFFERSIZE = 1024;	// 読み込み用配列

		/// <summary>
		/// Clear makes this a 4-byte array, and ReadFromFile uses its length as the number of bytes
		/// to read, so Clear must run before reading.
		/// </summary>
		private byte[] fileFormatID_;	//ファイル形式ID　RIFF
		/// <summary>
		/// Holds the value read from the header; WritePartData recomputes it as GetSize minus the
		/// ID and size fields.
		/// </summary>
		private uint fileSize_;	//ファイルサイズ（バイト単位）
		private byte[] dataFormatID_;	//データ形式ID　WAVE
		private WaveFmtChunk fmtChunk_;	//データフォーマットチャンク
		private WaveDataChunkCollection dataChunks_;
		private Color graphBackColor_;	//波形描画領域の背景色
		/// <summary>
		/// A percentage of the maximum volume: GetVolumeThresholdValue divides it by 100, and
		/// DrawWaveform draws guide lines at this percent of half a channel band.
		/// </summary>
		private float volumeThreshold_;	//無音部クリッピング用閾値
		private int timeThreshold_;	//秒数（ミリ秒）閾値
		private int blankTime_;	//ブランクタイム（秒）
		private float noiseThreshold_;	//ノイズ分割閾値
		private int channel_;	//チャンネル分割選択

		#endregion
public WaveData()
{
	// Both objects are created only here and Clear just resets them, so they must exist before the
	// Clear call below.
	fmtChunk_ = new WaveFmtChunk();
	dataChunks_ = new WaveDataChunkCollection();
	this.Clear();
}

#region Wave

#region Properties (WaveData)

/// <summary>
/// 空白部の長さ（ミリ秒）
/// </summary>
public int BlankTime
{
	get { return blankTime_; }
	set { blankTime_ = value; }
}

/// <summary>
/// チャンネル指定（0:すべて 1〜N: 対象となるチャンネル）
/// </summary>
public int Channel
{
	get { return channel_; }
	set { channel_ = value; }
}

/// <summary>
/// チャンクデータ配列
/// </summary>
public WaveDataChunkCollection DataChunks
{
	get { return dataChunks_; }
	set { dataChunks_ = value; }
}

/// <summary>
/// データ形式ID
/// </summary>
public byte[] DataFormatID
{
	get { return dataFormatID_; }
	set { dataFormatID_ = value; }
}

/// <summary>
/// データ形式ID　文字列ver．
/// </summary>
public string DataFormatIDString
{
	// Decodes the four stored ID bytes as UTF-8 so ReadFromFile can compare them with WAVE_ID.
	get { return System.Text.Encoding.UTF8.GetString(dataFormatID_); }
}

/// <summary>
/// ファイル形式ID
/// </summary>
public byte[] FileFormatID
{
	get { return fileFormatID_; }
	set { fileFormatID_ = value; }
}

/// <summary>
/// ファイル形式ID 文字列ver．
/// </summary>
public string FileFormatIDString
{
	get { return System.Text.Encoding.UTF8.GetString(fileFormatID_); }
}

/// <summary>
/// ファイルサイズ
/// </summary>
public uint FileSize
{
	get { return fileSize_; }
	set { fileSize_ = value; }
}

/// <summary>
/// フォーマットチャンク
/// </summary>
public WaveFmtChunk FmtChunk
{
	get { return fmtChunk_; }
	set { fmtChunk_ = value; }
}

/// <summary>
/// グラフ背景色
/// </summary>
public Color GraphBackColor
{
	get { return graphBackColor_; }
	set { graphBackColor_ = value; }
}

/// <summary>
/// ノイズ消去の分割閾値
/// </summary>
public float NoiseThreshold
{
	get { return noiseThreshold_; }
	set { noiseThreshold_ = value; }
}

/// <summary>
/// 分割閾値秒数
/// </summary>
public int TimeThreshold
{
	get { return timeThreshold_; }
	set { timeThreshold_ = value; }
}

/// <summary>
/// 音割れ消去の閾値
/// </summary>
public float VolumeThreshold
{
	get { return volumeThreshold_; }
	set { volumeThreshold_ = value; }
}

#endregion

/// <summary>
/// ブランク挿入
/// </summary>
public void AddSilence()
{
	// Hands the format chunk and the current blank time setting to the collection, which inserts
	// the silence.
	dataChunks_.AddSilenceToChannelData(fmtChunk_, blankTime_);
}

/// <summary>
/// 選択範囲を無音化
/// </summary>
/// <param name="width"></param>
/// <param name="fromX"></param>
/// <param name="toX"></param>
public void BeSilentRegion(int width, int fromX, int toX)
{
	try
	{
		// Samples per pixel as DrawWaveform uses it, not raised to 1, so the silenced samples are
		// the ones shown selected. With no data the count is -1 and no channel is silenced.
		int indexFrom = (int)((float)dataChunks_.GetChannelDataCount() / width * fromX);
		int indexTo = (int)((float)dataChunks_.GetChannelDataCount() / width * toX);
		int dataCount = dataChunks_.GetChannelDataCount();
		// Clamps both ends to the range 0 to dataCount, so dataCount, one past the last sample, is
		// allowed as an end. Example: 1000 samples, width 500, fromX 600 gives 1200, which is
		// clamped to 1000.
		if (indexFrom < 0)
		{
			indexFrom = 0;
		}
		else if (indexFrom >= dataCount)
		{
			indexFrom = dataCount;
		}
		if (indexTo < 0)
		{
			indexTo = 0;
		}
		else if (indexTo >= dataCount)
		{
			indexTo = dataCount;
		}

		dataChunks_.BeSilentRegion(indexFrom, indexTo);
	}
	catch (Exception ex)
	{
		// Wraps any failure in a message tag plus the inner source and message, and keeps the
		// original as InnerException; the other methods use the same pattern.
		throw new Exception("(WaveData.EraseRegion(g, fromX, toX)\n[" + ex.Source + "]" + ex.Message + "\n" + "", ex);
	}
}

/// <summary>
/// 描画時の1Pixelごとのループ回数を求める
/// </summary>
/// <param name="width">対象の幅</param>
/// <returns>1Pixelごとのループ回数</returns>
public float CalcChannelDataStep(float width)
{
	// Returns -1 when there are no chunks or no samples. Otherwise it returns samples per pixel,
	// floored at 1. Example: 44100 samples at width 441 gives 100; 200 samples at width 800 gives
	// 0.25, which is raised to 1.
	if (dataChunks_.Datas.Count == 0) return -1;
	int dataCount = dataChunks_.GetChannelDataCount();
	if (dataCount <= 0) return -1;
	float step = dataCount / (float)width;
	if (step < 1) step = 1;
	return step;
}

/// <summary>
/// 構造体を初期化する
/// </summary>
public void Clear()
{
	// Resets the IDs to 4-byte arrays sized for ReadFromFile, zeroes the size, empties both chunk
	// objects and restores the default settings.
	fileFormatID_ = new byte[4];
	fileSize_ = 0;
	dataFormatID_ = new byte[4];
	fmtChunk_.Clear();
	dataChunks_.Clear();
	graphBackColor_ = Color.FromArgb(255, 0xCC, 0xDD, 0xEE);
	volumeThreshold_ = 1;
	timeThreshold_ = 50;
	blankTime_ = 500;
	noiseThreshold_ = 100;
	channel_ = 0;
}

/// <summary>
/// マーカーを消去
/// </summary>
public void ClearMarker()
{
	dataChunks_.ClearMarker();
}

/// <summary>
/// 音割れノイズを消去する。
/// </summary>
public void ClipSound()
{
	dataChunks_.ClipSoundFromChannelData(fmtChunk_, GetVolumeThresholdValue(), timeThreshold_, noiseThreshold_, blankTime_);
}

/// <summary>
/// リトルエンディアンでの整数変換(任意のサイズのバイト配列を引数とする。)
/// </summary>
/// <param name="bytes"></param>
/// <returns></returns>
public static int ConvertBytesToInt(byte[] bytes)
{
	// Starts from all ones when the top byte has its sign bit set, so the value is sign-extended.
	// Example: {0xFE, 0xFF} goes 0xFFFFFFFF, then 0xFFFFFFFF, then 0xFFFFFFFE, which is -2. With
	// four or more bytes only the low four bytes survive the shifts. An empty array fails at the
	// sign check with IndexOutOfRangeException.
	uint val = 0;
	// 数値の符号を保持しつつ、ビットシフトする
	if ((bytes[bytes.Length - 1] & 0x80) > 0)
	{
		val = 0xFFFFFFFF;
	}
	for (int i = bytes.Length - 1; i >= 0; i--)
	{
		val <<= (BYTE_SIZE);
		val += bytes[i];
	}
	return (int)val;
}
/// <summary>
/// リトルエンディアンでの整数変換(任意のサイズのバイト配列を引数とする。)
/// </summary>
/// <param name="bytes"></param>
/// <returns></returns>
public static int ConvertBytesToInt(byte[] bytes, int indexFrom, int indexTo)
{
	// Same as above over bytes[indexFrom..indexTo], both ends inclusive, with bytes[indexTo] as
	// the most significant byte.
	uint val = 0;
	// 数値の符号を保持しつつ、ビットシフトする
	if ((bytes[indexTo] & 0x80) > 0)
	{
		val = 0xFFFFFFFF;
	}
	for (int i = indexTo; i >= indexFrom; i--)
	{
		val <<= (BYTE_SIZE);
		val += bytes[i];
	}
	return (int)val;
}
/// <summary>
/// リトルエンディアンでの整数変換(任意のサイズのバイト配列を引数とする。)
/// </summary>
/// <param name="bytes"></param>
/// <returns></returns>
public static uint ConvertBytesToUInt(byte[] bytes, int indexFrom, int indexTo)
{
	// Unsigned version with no sign fill: {0xFE, 0xFF} gives 0xFFFE, which is 65534.
	uint val = 0;
	for (int i = indexTo; i >= indexFrom; i--)
	{
		val <<= (BYTE_SIZE);
		val += bytes[i];
	}
	return val;
}
/// <summary>
/// モノラル変換
/// </summary>
public void ConvertToMonophonic()
{
	try
	{
		// channel_ chooses which channels take part; the property doc gives 0 as all channels.
		dataChunks_.ConvertToMonophonic(fmtChunk_, this.channel_);
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.ConvertToMonaural)\n[" + ex.Source + "]" + ex.Message + "\n", ex);
	}
}
/// <summary>
/// 選択範囲からX軸で囲まれた波形のデータを切り抜く
/// </summary>
/// <param name="width"></param>
/// <param name="fromX"></param>
/// <param name="toX"></param>
public void CutRegion(int width, int fromX, int toX)
{
	try
	{
		int dataCount = dataChunks_.GetChannelDataCount();

		// Only element 0 of each result is used, and an empty result ends the method with no
		// change.
		int[] dataFrom = this.GetChannelDataIndexFromX(dataCount, width, fromX);
		int[] dataTo = this.GetChannelDataIndexFromX(dataCount, width, toX);

		if (dataFrom.Length == 0) return;
		if (dataTo.Length == 0) return;

		// The starting values lie outside any valid index, so the first comparisons always take
		// dataFrom[0]. The min/max ordering lets a right-to-left drag work: indexes 800 and 200
		// cut from 200 to 800.
		int minIndex = dataCount + 1;
		int maxIndex = -1;
		if (minIndex > dataFrom[0])
		{
			minIndex = dataFrom[0];
		}
		if (maxIndex < dataFrom[0])
		{
			maxIndex = dataFrom[0];
		}
		if (minIndex > dataTo[0])
		{
			minIndex = dataTo[0];
		}
		if (maxIndex < dataTo[0])
		{
			maxIndex = dataTo[0];
		}
		// Gives up only when both indexes are negative or both lie beyond the data.
		if (maxIndex < 0 || minIndex > dataCount) return;

		dataChunks_.CutRegion(minIndex, maxIndex);
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.EraseRegion(g, fromX, toX)\n[" + ex.Source + "]" + ex.Message + "\n" + "", ex);
	}
}

/// <summary>
/// 波形を描画する
/// </summary>
/// <param name="g"></param>
/// <param name="selectedRect"></param>
public void DrawWaveform(Graphics g, Rectangle selectedRect)
{
	try
	{
		// Clears first, so even the early returns for empty data leave a blank background.
		g.Clear(graphBackColor_);

		if (dataChunks_.Datas.Count == 0) return;
		int dataCount = dataChunks_.GetChannelDataCount();
		if (dataCount == 0) return;
		// Each channel gets an equal horizontal band with its baseline in the middle. rate maps
		// GetMaxIntVolume to half a band: at height 200 with 2 channels, a full-scale sample sits
		// 50 pixels above its baseline.
		float channelHeight = g.VisibleClipBounds.Height / fmtChunk_.Channels;
		float halfChannelHeight = channelHeight / 2;
		float width = g.VisibleClipBounds.Width;
		// Unlike CalcChannelDataStep, this step is not floored at 1, so with fewer samples than
		// pixels several pixels map to one sample.
		float step = dataCount / width;	// １ピクセルごとに進むデータの数
		float rate = halfChannelHeight / fmtChunk_.GetMaxIntVolume();

		float[] lastPixPoint = new float[fmtChunk_.Channels];
		float[] currentPixPoint = new float[fmtChunk_.Channels];
		float[] lastPixTopPoint = new float[fmtChunk_.Channels];
		float[] currentPixTopPoint = new float[fmtChunk_.Channels];
		float[] graphBasePoint = new float[fmtChunk_.Channels];

		for (int j = 0; j < fmtChunk_.Channels; j++)
		{
			lastPixPoint[j] = currentPixPoint[j] = 0;
			lastPixTopPoint[j] = currentPixTopPoint[j] = 0;
			graphBasePoint[j] = channelHeight * j + halfChannelHeight;
		}

		int lastIndex = 0;
		int currentIndex = 0;
		// Runs to width inclusive, and the last pixel is pinned to dataCount - 1 so the final
		// sample is drawn. Example: 1000 samples at width 400 gives step 2.5, so pixel 3 maps to
		// index 7.
		for (float pixIndex = 0; pixIndex <= width; ++pixIndex)
		{
			currentIndex = pixIndex < width ? (int)(pixIndex * step) : dataCount - 1;
			if (currentIndex >= dataCount) currentIndex = dataCount - 1;

			// Draws only when the index has moved, plus the first and last pixel; pixels that
			// repeat the previous sample are skipped.
			if ((currentIndex != lastIndex) || (pixIndex == 0) || (pixIndex == width))
			{
				for (int j = 0; j < fmtChunk_.Channels; j++)
				{
					int min = 0;
					int max = 0;
					// When step > 1, the min/max scan covers every sample from the previous drawn
					// pixel up to this one, so short peaks between pixels still show.
					if (step > 1)
					{
						min = dataChunks_.ChannelDatas[j][lastIndex];
						max = dataChunks_.ChannelDatas[j][lastIndex];
					}
					else
					{
						min = dataChunks_.ChannelDatas[j][currentIndex];
						max = dataChunks_.ChannelDatas[j][currentIndex];
					}
					// 描画するスキャン幅(単位ピクセル)に合わせて、値を縮小（つぶしていく）
					for (int index = lastIndex + 1; index <= currentIndex; index++)
					{
						if (min > dataChunks_.ChannelDatas[j][index]) min = dataChunks_.ChannelDatas[j][index];
						if (max < dataChunks_.ChannelDatas[j][index]) max = dataChunks_.ChannelDatas[j][index];
					}

					float bottom = graphBasePoint[j] - (min * rate);
					float top = graphBasePoint[j] - (max * rate);
					currentPixPoint[j] = pixIndex;
					// The connecting line runs to whichever extreme has the larger magnitude.
					currentPixTopPoint[j] = ((Math.Abs(min) < Math.Abs(max)) ? top : bottom);

					// On the first pixel the previous point is set to the current one, so the
					// connecting line has zero length.
					if (pixIndex == 0)
					{
						lastPixPoint[j] = currentPixPoint[j];
						lastPixTopPoint[j] = currentPixTopPoint[j];
					}

					Pen graphPen = Pens.Black;
					// Samples whose x falls inside selectedRect, edges included, are drawn in
					// blue.
					if (currentPixPoint[j] >= selectedRect.X && currentPixPoint[j] <= selectedRect.X + selectedRect.Width)
					{
						graphPen = Pens.Blue;
					}
					g.DrawLine(graphPen, currentPixPoint[j], bottom, currentPixPoint[j], top);
					g.DrawLine(graphPen, lastPixPoint[j], lastPixTopPoint[j], currentPixPoint[j], currentPixTopPoint[j]);
					lastPixPoint[j] = currentPixPoint[j];
					lastPixTopPoint[j] = currentPixTopPoint[j];
				}

				// マーカを描画
				if (dataChunks_.Markers.Count > 0)
				{
					// The marker square stored in marker.Rect is centered on this pixel, so it
					// follows the current width each time the waveform is drawn.
					MarkerData marker = dataChunks_.Markers.GetMarkerByRange(lastIndex, currentIndex);
					if (marker != null)
					{
						marker.Rect = new Rectangle((int)(pixIndex - 8), 0, 16, 16);
						Color markerColor = marker.Selected ? Color.FromArgb(255, 255, 255, 0) : Color.FromArgb(255, 0, 204, 0);
						using (Pen markerPen = new Pen(markerColor)) g.DrawLine(markerPen, pixIndex, 0, pixIndex, g.ClipBounds.Height);
						using (SolidBrush markerBrush = new SolidBrush(markerColor)) g.FillRectangle(markerBrush, marker.Rect);
					}
				}
			}

			// Updated on skipped pixels too, so the next scan starts where this one ended.
			lastIndex = currentIndex;
		}

		for (int j = 0; j < fmtChunk_.Channels; j++)
		{
			float baseLine = 0;
			baseLine = channelHeight * j + halfChannelHeight;
			using (Pen basePen = new Pen(Color.FromArgb(0x80, 0x00, 0xFF, 0x00))) g.DrawLine(basePen, 0, baseLine, g.VisibleClipBounds.Width, baseLine);
			// The threshold lines sit at plus and minus volumeThreshold_ percent of half a band. A
			// positive offset lands below the baseline because y grows downward; at 1 percent and
			// a half band of 50 the lines are 0.5 pixels off.
			baseLine = halfChannelHeight * volumeThreshold_ / 100 + channelHeight * j + halfChannelHeight;
			using (Pen thresholdPen = new Pen(Color.FromArgb(0x80, 0xFF, 0x00, 0x00))) g.DrawLine(thresholdPen, 0, baseLine, g.VisibleClipBounds.Width, baseLine);
			baseLine = -halfChannelHeight * volumeThreshold_ / 100 + channelHeight * j + halfChannelHeight;
			using (Pen thresholdPen = new Pen(Color.FromArgb(0x80, 0xFF, 0x00, 0x00))) g.DrawLine(thresholdPen, 0, baseLine, g.VisibleClipBounds.Width, baseLine);
		}

		// The translucent white selection is filled last so it lies over the waveform and guide
		// lines.
		using (SolidBrush selectedBrush = new SolidBrush(Color.FromArgb(0x80, 0xFF, 0xFF, 0xFF))) g.FillRectangle(selectedBrush, selectedRect);
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.DrawWave)\n[" + ex.Source + "]" + ex.Message + "\n", ex);
	}
}
/// <summary>
/// ファイルに書き込まれる予定のデータ（ファイル形式IDのサイズは除く）のサイズを求める
/// </summary>
/// <returns></returns>
public uint GetSize()
{
	// Adds the RIFF ID, the size field, the WAVE ID, the format chunk and the GetSize of each
	// chunk.
	uint fileSize = (uint)(fileFormatID_.Length + CHUNK_DATASIZE_DATASIZE + dataFormatID_.Length + fmtChunk_.GetSize());
	foreach (WaveDataChunk chunk in dataChunks_.Datas)
	{
		fileSize += chunk.GetSize();
	}
	return fileSize;
}

/// <summary>
/// 音割れ判別の閾値（絶対値）を求める
/// </summary>
/// <returns></returns>
public int GetVolumeThresholdValue()
{
	// Truncates toward zero; if GetMaxIntVolume returns 32767, the default 1 percent gives 327.
	return (int)(fmtChunk_.GetMaxIntVolume() * volumeThreshold_ / 100);
}

/// <summary>
/// 正規化する
/// </summary>
public void Normailze()
{
	dataChunks_.NormalizeChannelData(fmtChunk_);
}

/// <summary>
/// WAVファイル読み込み
/// </summary>
/// <param name="fileName"></param>
/// <returns></returns>
public bool ReadFromFile(string fileName)
{
	BinaryReader reader = null;

	try
	{
		Clear();
		// The Clear call just before resets the IDs to 4-byte arrays, whose lengths set the read
		// sizes below.
		reader = new BinaryReader(File.OpenRead(fileName));

		// Error check for a file too short to hold the RIFF header.
		if ((reader.BaseStream.Length) < (RIFF_ID.Length + CHUNK_DATASIZE_DATASIZE + WAVE_ID.Length)) throw new Exception("Too short file length.");

		fileFormatID_ = reader.ReadBytes(fileFormatID_.Length);
		if (!FileFormatIDString.Equals(WaveData.RIFF_ID)) throw new Exception("Unknown file format.(" + FileFormatIDString + ")");
		fileSize_ = reader.ReadUInt32();
		dataFormatID_ = reader.ReadBytes(dataFormatID_.Length);
		if (!DataFormatIDString.Equals(WaveData.WAVE_ID)) throw new Exception("Unknown data format.(" + DataFormatIDString + ")");

		byte[] byteData = null;
		string id = "";
		// Each pass reads a four-byte ID and rewinds it, so the chunk reader sees the whole chunk.
		// Any ID other than "fmt " is stored as a WaveDataChunk, just like "data". The loop ends
		// only when the chunk readers move the position to the stream end.
		while (reader.BaseStream.Position < reader.BaseStream.Length)
		{
			byteData = reader.ReadBytes(CHUNK_ID_DATASIZE);
			id = Encoding.UTF8.GetString(byteData);
			if (id == WaveData.FMT_CHUNK_ID)
			{
				reader.BaseStream.Position -= CHUNK_ID_DATASIZE;
				fmtChunk_.ReadFromBinaryReader(reader);
			}
			else if (id == WaveData.DATA_CHUNK_ID)
			{
				reader.BaseStream.Position -= CHUNK_ID_DATASIZE;
				WaveDataChunk data = new WaveDataChunk();
				data.ReadFromBinaryReader(reader);
				dataChunks_.Add(data);
			}
			else
			{
				reader.BaseStream.Position -= CHUNK_ID_DATASIZE;
				WaveDataChunk data = new WaveDataChunk();
				data.ReadFromBinaryReader(reader);
				dataChunks_.Add(data);
			}
		}
		// Runs after every chunk is read, since building channel data needs both the format chunk
		// and the data.
		SetChannelData();

		return true;
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.ReadFromFile)\n[" + ex.Source + "] " + ex.Message + "\n" + "", ex);
	}
	finally
	{
		// Closes the reader whether reading succeeded or threw.
		if (reader != null) reader.Close();
	}
}
/// <summary>
/// ノイズ除去
/// </summary>
public void ReduceNoise()
{
	// Uses the same absolute threshold as ClipSound and SplitSound, together with the time and
	// noise settings.
	dataChunks_.ReduceClipNoise(fmtChunk_, GetVolumeThresholdValue(), timeThreshold_, noiseThreshold_);
}

/// <summary>
/// 選択されているマーカーを削除
/// </summary>
public void RemoveSelectedMarker()
{
	dataChunks_.Markers.RemoveSelected();
}
/// <summary>
/// 構造体のデータからフォーマットと生データ配列を設定する
/// </summary>
/// <returns></returns>
public int SetChannelData()
{
	try
	{
		return dataChunks_.SetChannelData(fmtChunk_);
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.SetChannelData)\n[" + ex.Source + "]" + ex.Message + "\n", ex);
	}
}

/// <summary>
/// 構造体のデータからフォーマットと生データ配列を設定する
/// </summary>
/// <returns></returns>
public bool SetWaveData()
{
	try
	{
		// Converts the full channel data back into chunk bytes and reports the collection's bool
		// result.
		if (!dataChunks_.SetChannelDataToChunkData(fmtChunk_)) return false;

		return true;
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.SetWaveData)\n[" + ex.Source + "]" + ex.Message + "\n", ex);
	}
}

/// <summary>
/// マーカーで音声波形を区切る
/// </summary>
public void SplitSound()
{
	// Places markers from the volume, time, noise and blank time settings; WriteData later splits
	// files at these markers.
	dataChunks_.SetSplitMarker(fmtChunk_, GetVolumeThresholdValue(), timeThreshold_, noiseThreshold_, blankTime_);
}

/// <summary>
/// マーカー選択のトグル
/// </summary>
/// <param name="x"></param>
/// <param name="y"></param>
public void ToggleMarkerSelected(int x, int y)
{
	dataChunks_.Markers.ToggleMarkerSelected(x, y);
}
/// <summary>
/// ファイルに書き込む
/// </summary>
/// <param name="fileName"></param>
/// <returns></returns>
public bool WriteData(string fileName)
{
	try
	{
		// With markers, each part runs from the previous marker to the next, taken in the order
		// Markers enumerates them. Example: 1000 samples with markers at 300 and 700 gives -0001
		// for 0..300, -0002 for 300..700 and -0003 for 700..1000. A marker not above the previous
		// one writes nothing and uses no number. fileName must contain a '.', or Substring throws.
		int dataCount = dataChunks_.GetChannelDataCount();
		bool ret = true;

		if (dataChunks_.Markers.Count > 0)
		{
			string shortFileName = fileName.Substring(0, fileName.LastIndexOf('.'));
			string fileExt = fileName.Substring(fileName.LastIndexOf('.'));
			int lastIndex = 0;
			int index = 1;
			foreach (MarkerData marker in dataChunks_.Markers.Markers)
			{
				if (marker.Index > lastIndex)
				{
					ret |= this.WritePartData(shortFileName + "-" + index.ToString("D4") + fileExt, lastIndex, marker.Index);
					index++;
				}
				lastIndex = marker.Index;
			}
			// The part after the last marker is written only if that marker is inside the data. A
			// marker at 0 leaves the whole data for this part.
			if (lastIndex >= 0 && lastIndex < dataCount)
			{
				ret |= this.WritePartData(shortFileName + "-" + index.ToString("D4") + fileExt, lastIndex, dataCount);
				index++;
			}
		}
		else
		{
			ret = this.WritePartData(fileName, 0, dataCount);
		}

		return ret;
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.WriteData(fileName))\n[" + ex.Source + "]" + ex.Message + "\n", ex);
	}
}
/// <summary>
/// ファイルに書き込む
/// </summary>
/// <param name="fileName"></param>
/// <returns></returns>
public bool WriteData(string fileName, int indexFrom, int indexTo)
{
	try
	{
		// Writes the given sample range to one file with no marker splitting.
		return this.WritePartData(fileName, indexFrom, indexTo);
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.WriteData(fileName, indexFrom, indexTo))\n[" + ex.Source + "]" + ex.Message + "\n", ex);
	}
}
public bool WritePartData(string fileName, int indexFrom, int indexTo)
{
	BinaryWriter writer = null;
	try
	{
		//設定する
		fmtChunk_.BytesPerSec = this.fmtChunk_.SamplesPerSec * this.fmtChunk_.BitsPerSample / 8 * this.fmtChunk_.Channels;
		fmtChunk_.BlockAlign = (ushort)(this.fmtChunk_.BitsPerSample / 8 * this.fmtChunk_.Channels);

		// Moves the chosen sample range back into the chunk bytes, so GetSize below measures the
		// part being written.
		dataChunks_.SetChannelDataToChunkData(fmtChunk_, indexFrom, indexTo);

		//ファイルサイズを計算
		byte[] convertBuffer = Encoding.Unicode.GetBytes(WaveData.RIFF_ID);
		// Turns RIFF_ID into four ASCII bytes for the header.
		fileFormatID_ = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, convertBuffer);
		// The RIFF size field counts everything after its own ID and size fields.
		fileSize_ = (uint)(GetSize() - fileFormatID_.Length - CHUNK_DATASIZE_DATASIZE);
		convertBuffer = Encoding.Unicode.GetBytes(WaveData.WAVE_ID);
		dataFormatID_ = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, convertBuffer);

		#region バイナリ書き込み

		// FileMode.Create replaces any existing file; the header, then the fmt chunk, then the
		// data chunks are written in that order.
		writer = new BinaryWriter(File.Open(fileName, FileMode.Create, FileAccess.Write));

		//RIFFチャンク
		writer.Write(fileFormatID_);
		writer.Write(fileSize_);
		//RIFFタイプ
		writer.Write(dataFormatID_);
		//fmtチャンク
		if (!fmtChunk_.WriteByBinaryWriter(writer)) throw new Exception("(WaveData.WritePartData)\n[FmtChunk.WriteByBinaryWriter(writer)]Write error occured.");

		//dataチャンク
		if (!dataChunks_.WriteByBinaryWriter(writer)) throw new Exception("(WaveData.WritePartData)\n[DataChunks.WriteByBinaryWriter(writer)]Write error occured.");
		#endregion

		return true;
	}
	catch (Exception ex)
	{
		throw new Exception("(WaveData.WritePartData)\n[" + ex.Source + "]" + ex.Message + "\n", ex);
	}
	finally
	{
		// Closes the writer on both success and failure, so a failed write can leave a partial
		// file.
		if (writer != null) writer.Close();
	}
}
		#endregion
	}

}

#endregion
