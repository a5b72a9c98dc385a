/*
 * Event data pairing a selection's bounds before and after a change; both rectangles are fixed at
 * construction and exposed read-only.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Canvas
{
    public class SelectionBoundsEventArgs : EventArgs
    {
        private RectangleF oldBounds;
        private RectangleF newBounds;

        public RectangleF OldBounds
        {
            get { return this.oldBounds; }
        }

        public RectangleF NewBounds
        {
            get { return this.newBounds; }
        }

        /// <summary>
        /// RectangleF is a struct, so both stored values are copies of the arguments.
        /// </summary>
        public SelectionBoundsEventArgs(RectangleF oldBounds, RectangleF newBounds)
        {
            this.oldBounds = oldBounds;
            this.newBounds = newBounds;
        }
    }
}
