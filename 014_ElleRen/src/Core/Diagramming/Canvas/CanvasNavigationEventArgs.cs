/*
 * Event data holding one Rectangle, fixed at construction and exposed read-only through Bounds.
 */
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Canvas
{
    public class CanvasNavigationEventArgs : EventArgs
    {
        private Rectangle bounds;
        public Rectangle Bounds => bounds;

        public CanvasNavigationEventArgs(Rectangle bounds)
        {
            this.bounds = bounds;
        }
    }
}
