/*
 * Plain serializable record of a text line's rectangle and the start and end character indices it
 * covers, with no checks tying the indices to the bounds.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.TextRendering
{
    [Serializable]
    public class TextLine
    {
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

        public TextLine()
        { }

        /// <summary>
        /// Stores the given values as they are; the parameterless constructor leaves an empty
        /// rectangle and zero indices.
        /// </summary>
        public TextLine(RectangleF bounds, int startIndex, int endIndex)
        {
            this.bounds = bounds;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
        }
    }
}
