using System.Drawing.Drawing2D;
using System.Drawing;

namespace ElleRen.Core.Visualisation
{
    /// <summary>
    /// This class defines most constantly used graphics paths.
    /// </summary>
    public static class StandardGraphicsPaths
    {
        /// <summary>
        /// Gets rectangle path.
        /// </summary>
        /// <param name="bounds">Entity bounds</param>
        /// <returns>Graphics path</returns>
        public static GraphicsPath GetRectanglePath(RectangleF bounds)
        {
            // The caller owns the returned path and must dispose it, since GraphicsPath holds
            // unmanaged resources. The same applies to the ellipse path.
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(bounds);
            return path;
        }

        /// <summary>
        /// Gets ellipse path.
        /// </summary>
        /// <param name="bounds">Entity bounds</param>
        /// <returns>Graphics path</returns>
        public static GraphicsPath GetEllipsePath(RectangleF bounds)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(bounds);
            return path;
        }
    }
}
