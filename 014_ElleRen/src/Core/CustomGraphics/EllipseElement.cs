/*
 * Describes an ellipse element, saved under the XML name "ellipse", whose outline is an ellipse
 * fitted to its normalized bounds.
 */
using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>An ellipse of a graphic, filling its bounds.</summary>
    public class EllipseElement : GraphicElement
    {
        protected override string XmlName
        {
            get { return "ellipse"; }
        }

        public override GraphicsPath CreatePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(DrawingUtils.GetNormalizedRectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, 0));
            // The caller owns the returned path and must dispose it.
            return path;
        }
    }
}
