using System.Drawing.Drawing2D;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>A rectangle of a graphic; a drag up or left gives negative sizes, drawn the same.</summary>
    public class RectangleElement : GraphicElement
    {
        protected override string XmlName
        {
            get { return "rectangle"; }
        }

        public override GraphicsPath CreatePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(DrawingUtils.GetNormalizedRectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, 0));
            return path;
        }
    }
}
