namespace CYTAFEN.Devel.Application.WaveCutter
{
    /// <summary>
    /// Contain wave function
    /// </summary>
    public class WaveOperation
    {
        /// <summary>
        /// index of calculated channel data on GetChannelDataIndexFromX
        /// </summary>
        public const int CHANNELDATAINDEX_POS = 0;

        /// <summary>
        /// index of Ratio/XAxis on GetChannelDataIndexFromX
        /// </summary>
        public const int CHANNELDATAINDEX_RATIO = 1;


        /// <summary>
        /// Get channel data index of value through x position
        /// </summary>
        /// <param name="channelDataCount">length of channel data count</param>
        /// <param name="width">width of control</param>
        /// <param name="x">x position of index of channeldata</param>
        /// <returns>array of index, [0]:begin index, [1]:end  index</returns>
        public int[] GetChannelDataIndexFromX(int channelDataCount, int width, int x)
        {
            // Samples per pixel. With 44100 samples over a width of 441, ratio is 100, so x = 10
            // maps to [1000, 1100].
            float ratio = (float)channelDataCount / width;

            int chanbegin = (int)(x * ratio);
            // Both ends are clamped to the sample count, so x beyond the width still gives a valid
            // index range.
            if (chanbegin > channelDataCount)
            {
                chanbegin = channelDataCount;
            }
            int chanend = chanbegin + (int)(ratio);
            if (chanend > channelDataCount)
            {
                chanend = channelDataCount;
            }
            int[] ary = new int[2]{chanbegin, chanend};
            return ary;
        }

        /// <summary>
        /// Get minimum count of channel data
        /// </summary>
        /// <param name="channelDatas">channel data</param>
        /// <returns>minimum length of channel data</returns>
        public int GetMinChannelDataIndex(int[][] channelDatas)
        {
            // Returns -1 when there are no channels.
            int length = -1;
            for (int chan = 0; chan < channelDatas.Length; chan++)
            {
                if (length == -1 || length > channelDatas[chan].Length)
                {
                    length = channelDatas[chan].Length;
                }
            }

            return length;
        }
    }
}
