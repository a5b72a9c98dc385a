/*
 * Brush and pen for one path. GetBackgroundColor gives a colour only for solid fills and returns
 * Transparent otherwise, including when Fill is null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Svg
{
    public class ResolvedStyle
    {
        public Brush Fill { get; set; }
        public Pen Border { get; set; }

        public Color GetBackgroundColor()
        {
            if (Fill is SolidBrush brush) return brush.Color;

            return Color.Transparent;
        }
    }
}
