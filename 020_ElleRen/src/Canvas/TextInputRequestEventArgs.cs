/*
 * Asks for text input for a tool within a rectangle. The tool is fixed, but Bounds can be
 * reassigned after construction.
 */
using System;
using System.Drawing;
using ElleRen.DiagramTools;

namespace ElleRen.Canvas
{
    public class TextInputRequestEventArgs : EventArgs
    {
        private Tool tool;
        public Tool Tool { get { return tool; } }

        private Rectangle bounds;
        public Rectangle Bounds { get { return bounds; } set { bounds = value; } }

        public TextInputRequestEventArgs(Tool tool, Rectangle bounds)
        {
            this.tool = tool;
            this.bounds = bounds;
        }
    }
}
