/*
 * Event data asking for text input on behalf of a tool; the tool is fixed at construction.
 */
using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Tools;

namespace ElleRen.Core.Diagramming.Canvas
{
    public class TextInputRequestEventArgs : EventArgs
    {
        private Tool tool;
        private Rectangle bounds;

        public Tool Tool
        {
            get
            {
                return this.tool;
            }
        }

        /// <summary>
        /// Unlike Tool, this has a setter, so a handler can replace the rectangle; Rectangle is a
        /// struct, so reading it yields a copy and changing that copy leaves this object unchanged.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return this.bounds;
            }
            set
            {
                this.bounds = value;
            }
        }

        public TextInputRequestEventArgs(Tool tool, Rectangle bounds)
            : base()
        {
            this.tool = tool;
            this.bounds = bounds;
        }
    }
}
