using System;
using System.Collections.Generic;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    /// <summary>
    /// Each markers data
    /// </summary>
    public class MarkerDataCollection : WaveOperation
    {
        /// <summary>
        /// Markers are kept in insertion order. Lookups return the first match in that order.
        /// </summary>
        private List<MarkerData> markers_;

        public MarkerDataCollection()
        {
            this.markers_ = new List<MarkerData>();
        }

        /// <summary>
        /// Markers count
        /// </summary>
        public int Count
        {
            get { return this.markers_.Count; }
        }
        /// <summary>
        /// Raw markers.
        /// </summary>
        public List<MarkerData> Markers
        {
            get { return this.markers_; }
            set { this.markers_ = value; }
        }

        /// <summary>
        /// Add marker
        /// </summary>
        /// <param name="markerData">marker</param>
        public void Add(MarkerData markerData)
        {
            this.markers_.Add(markerData);
        }

        /// <summary>
        /// Add marker
        /// </summary>
        /// <param name="pos">position</param>
        /// <param name="name">marker description</param>
        public void Add(int pos, string name)
        {
            this.Add(new MarkerData(pos, name));
        }

        /// <summary>
        /// Add marker by value x
        /// </summary>
        /// <param name="channelDataCount">length of channel data</param>
        /// <param name="width">width of control</param>
        /// <param name="x">x position of control</param>
        /// <param name="name">marker description</param>
        public void Add(int channelDataCount, int width, int x, string name)
        {
            // The marker goes on the first sample of the span under the pixel.
            int[] index = this.GetChannelDataIndexFromX(channelDataCount, width, x);
            if (index.Length > 0)
            {
                this.Add(new MarkerData(index[0], name));
            }
        }
        public void Clear()
        {
            this.markers_.Clear();
        }

        /// <summary>
        /// Check exist marker in range
        /// </summary>
        /// <param name="indexBegin">range of index-begin</param>
        /// <param name="indexEnd">range of index-end</param>
        /// <returns></returns>
        public bool CheckRange(int indexBegin, int indexEnd)
        {
            //invalid parameters
            if (indexBegin > indexEnd)
            {
                return false;
            }

            //compare all markers
            for (int i = 0; i < this.markers_.Count; i++)
            {
                // Both ends of the range are inclusive.
                if (indexBegin <= this.markers_[i].Index && indexEnd >= this.markers_[i].Index)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get a marker by position
        /// </summary>
        /// <param name="x">x position</param>
        /// <param name="y">y positino</param>
        /// <returns></returns>
        public MarkerData GetMarkerByPoint(int x, int y)
        {
            // When markers overlap the point, the earliest one added wins.
            foreach (MarkerData marker in this.markers_)
            {
                if (marker.CheckPointIsOnMarker(x, y))
                {
                    return marker;
                }
            }
            return null;
        }

        /// <summary>
        /// Get a marker by range
        /// </summary>
        /// <param name="indexBegin">range start</param>
        /// <param name="indexEnd">range end</param>
        /// <returns></returns>
        public MarkerData GetMarkerByRange(int indexBegin, int indexEnd)
        {
            //invalid parameter
            if (indexBegin > indexEnd)
            {
                return null;
            }

            foreach (MarkerData marker in this.markers_)
            {
                if (indexBegin <= marker.Index && indexEnd >= marker.Index)
                {
                    return marker;
                }
            }

            return null;
        }


        public void Insert(int index, MarkerData markerData)
        {
            this.markers_.Insert(index, markerData);
        }
        public void Insert(int index, int pos, string name)
        {
            this.Insert(index, new MarkerData(pos, name));
        }


        public void Remove(MarkerData markerData)
        {
            this.markers_.Remove(markerData);
        }

        public void RemoveAt(int index)
        {
            this.markers_.RemoveAt(index);
        }

        /// <summary>
        /// Remove selected markers 
        /// </summary>
        public void RemoveSelected()
        {
            // The loop walks backward so RemoveAt does not shift markers that have not been
            // checked yet.
            for (int i = (this.markers_.Count - 1); i >= 0; i--)
            {
                if (this.markers_[i].Selected)
                {
                    this.markers_.RemoveAt(i);
                }
            }
        }
        public void ToggleMarkerSelected(int x, int y)
        {
            MarkerData marker = this.GetMarkerByPoint(x, y);
            // A point that hits no marker changes nothing.
            if (marker != null)
            {
                marker.Selected = !marker.Selected;
            }
        }
    }
}
