using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Projecting
{
    public partial class ItemStyle
    {
        /// <summary>
        /// A brush of the style's background over the bounds (diagram units) as the drawer shows
        /// them: solid, or the gradient that the background type names, moved by the transform
        /// when one is given. The caller disposes it.
        /// </summary>
        public Brush GetBackgroundBrush(DiagramDrawer drawer, Rectangle bounds, Matrix transform = null)
        {
            Rectangle screen = drawer.RectangleToScreen(bounds);
            if (screen.Width <= 0 || screen.Height <= 0 || BackgroundColor == BackgroundColor2)
                return new SolidBrush(BackgroundColor);
            LinearGradientMode mode;
            switch (BackgroundType)
            {
                case BackgroundType.HorizontalLinearGradient: mode = LinearGradientMode.Horizontal; break;
                case BackgroundType.VerticalLinearGradient: mode = LinearGradientMode.Vertical; break;
                case BackgroundType.BackwardDiagonalGradient: mode = LinearGradientMode.BackwardDiagonal; break;
                case BackgroundType.ForwardDiagonalGradient: mode = LinearGradientMode.ForwardDiagonal; break;
                default: return new SolidBrush(BackgroundColor);
            }
            LinearGradientBrush brush = new LinearGradientBrush(screen, BackgroundColor, BackgroundColor2, mode);
            if (transform != null) brush.MultiplyTransform(transform);
            return brush;
        }
    }
}
