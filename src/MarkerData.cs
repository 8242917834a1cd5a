/*
 * Holds one marker's index, name, bounding rectangle and selection flag, and tests whether a point
 * falls inside that rectangle. Every constructor calls Clear first, so any field it does not set
 * starts as index -1, an empty name, an empty rectangle and unselected.
 */
using System;
using System.Drawing;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    public class MarkerData
    {
        public static string PREFIX = "marker_";

        private int index_ = 0;
        public int Index
        {
            get { return index_; }
            set { index_ = value; }
        }

        private string name_ = null;
        public string Name
        {
            get { return name_; }
            set { name_ = value; }
        }

        private Rectangle rect_ = new Rectangle();
        public Rectangle Rect
        {
            get { return rect_; }
            set { rect_ = value; }
        }

        private bool selected_ = false;
        public bool Selected
        {
            get { return selected_; }
            set { selected_ = value; }
        }

        public MarkerData()
        {
            Clear();
        }

        public MarkerData(int index, string name)
        {
            Clear();
            index_ = index;
            name_ = name;
        }

        public MarkerData(int index, string name, Rectangle rect)
        {
            Clear();
            index_ = index;
            name_ = name;
            rect_ = rect;
        }
        /// <summary>
        /// Both edges count as inside, so a rectangle with Left 10 and Width 5 accepts x from 10
        /// through 15. That is one pixel wider and taller than Rectangle.Contains, which excludes
        /// the right and bottom edges.
        /// </summary>
        public bool CheckPointIsOnMarker(int x, int y)
        {
            if(x >= rect_.Left && x <= rect_.Left + rect_.Width &&
                 y >= rect_.Top && y <= rect_.Top + rect_.Height)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets Index to -1 rather than the field initializer's 0, and Name to an empty string
        /// rather than null.
        /// </summary>
        public void Clear()
        {
            index_ = -1;
            name_ = "";
            rect_ = new Rectangle();
            selected_ = false;
        }

    }
}
