/*
 * Pushes the previous slide down out of the bounds while the new slide enters from the top, both
 * moving by the same offset.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class PushDownTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            // Computed first because the previous slide's position depends on it. Height 600 at
            // 0.5 shifts the previous slide down 300 and shows the new slide's bottom 300 rows
            // above it.
            int y = (int)(bounds.Height * progress);

            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, new Point(bounds.X, bounds.Y + y), cache);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, y);
            g.DrawImage(CurrentSlide, destRect, 0, bounds.Height - y, 
                bounds.Width, y, GraphicsUnit.Pixel);
        }
    }
}
