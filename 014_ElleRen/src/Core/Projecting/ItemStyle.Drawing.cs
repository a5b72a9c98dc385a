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

        /// <summary>
        /// Draws a style's preview: a rounded box with the style's shadow, background and border,
        /// inset by a padding of 2 pixels times the scale, with the text (when one is given) in the
        /// style's name style.
        /// </summary>
        public static void DrawStylePreview(Graphics g, DiagramDrawer drawer, ItemStyle style, Rectangle bounds, float scale, string text)
        {
            if (style == null) return;
            int padding = (int)(2 * scale);
            Rectangle box = new Rectangle(bounds.X + padding, bounds.Y + padding, bounds.Width - 2 * padding, bounds.Height - 2 * padding);
            if (box.Width <= 0 || box.Height <= 0) return;
            using (GraphicsPath path = GarreTix.Common.Drawing.DrawingUtils.GetRoundRectPath(box, System.Math.Max(0, 4 + style.RoundingModifier)))
            {
                drawer.DrawPathShadow(style, path, box);
                drawer.DrawPathBackground(style, path, box);
                drawer.DrawPathBorder(style, path, box);
            }
            if (!string.IsNullOrEmpty(text)) drawer.DrawString(text, style.NameStyle, box);
        }
    }
}
