/*
 * Builds a new GraphicsPath outlining a rectangle or an ellipse within the given bounds; each call
 * returns a fresh path that the caller owns and disposes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.DiagramRendering
{
    public static class StandardGraphicsPaths
    {
        public static GraphicsPath GetRectanglePath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(bounds);
            return path;
        }
        /// <summary>
        /// The ellipse is inscribed in bounds, touching the middle of each side.
        /// </summary>
        public static GraphicsPath GetEllipsePath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(bounds);
            return path;
        }
    }
}
