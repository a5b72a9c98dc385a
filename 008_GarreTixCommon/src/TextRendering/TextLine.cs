/*
 * Plain serializable record of one line's bounds and its start and end text indexes. Neither
 * constructor checks that the start is at or before the end or that the bounds match the index
 * range.
 */
using System;
using System.Drawing;

namespace GarreTix.Common.TextRendering
{
    [Serializable]
    public class TextLine
    {
        #region Properties

        private RectangleF bounds;
        private int startIndex;
        private int endIndex;

        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }

        public int EndIndex
        {
            get { return endIndex; }
            set { endIndex = value; }
        }

        #endregion Properties

        #region Constructors

        public TextLine()
        {
        }

        public TextLine(RectangleF bounds, int startIndex, int endIndex)
        {
            this.bounds = bounds;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
        }

        #endregion Constructors
    }
}
