/*
 * Immutable pair of float rectangles holding the selection bounds before and after a change, so
 * handlers can compare the two.
 */
using System;
using System.Drawing;

namespace ElleRen.Canvas
{
    public class SelectionBoundsEventArgs : EventArgs
    {
        private RectangleF oldBounds;
        public RectangleF OldBounds { get { return oldBounds; } }

        private RectangleF newBounds;
        public RectangleF NewBounds { get { return newBounds; } }

        public SelectionBoundsEventArgs(RectangleF oldBounds, RectangleF newBounds)
        {
            this.oldBounds = oldBounds;
            this.newBounds = newBounds;
        }
    }
}
