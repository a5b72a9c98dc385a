using System.Collections.Generic;

using System.Drawing;

namespace ElleRen.Forms.Presentation
{
    /// <summary>
    /// Inklike line.
    /// </summary>
    public class Stroke
    {
        /// <summary>
        /// Defaults to the shared system black pen, so a stroke built with the parameterless
        /// constructor draws in black without allocating a pen.
        /// </summary>
        private Pen pen = Pens.Black;

        /// <summary>
        /// Gets or sets the pen.
        /// </summary>
        public Pen Pen
        {
            get
            { 
                return pen; 
            }
            set
            { 
                pen = value; 
            }
        }

        /// <summary>
        /// Points are appended in drawing order; the list is exposed directly so callers add to it
        /// while the stroke is being drawn.
        /// </summary>
        private List<Point> points = new List<Point>();

        /// <summary>
        /// Gets the points that make up the stroke.
        /// </summary>
        public List<Point> Points
        {
            get
            { 
                return points; 
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Stroke"/> class.
        /// </summary>
        public Stroke()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Stroke"/> class.
        /// </summary>
        /// <param name="pen">The pen.</param>
        public Stroke(Pen pen)
        {
            this.pen = pen;
        }

        /// <summary>
        /// Draws the specified g.
        /// </summary>
        /// <param name="g">The g.</param>
        public void Draw(Graphics g)
        {
            // DrawLines needs at least two points, so a stroke with zero or one point draws
            // nothing.
            if (points.Count > 1)
            {
                g.DrawLines(pen, points.ToArray());
            }
        }
    }
}
