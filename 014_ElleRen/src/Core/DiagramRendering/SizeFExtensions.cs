using System.Drawing;

namespace ElleRen.Core.DiagramRendering
{
    /// <summary>Lets a measured size be taken apart into its width and height: (w, h) = drawer.MeasureNameString(...).</summary>
    public static class SizeFExtensions
    {
        public static void Deconstruct(this SizeF size, out float width, out float height)
        {
            width = size.Width;
            height = size.Height;
        }
    }
}
