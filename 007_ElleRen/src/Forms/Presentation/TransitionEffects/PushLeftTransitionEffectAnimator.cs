/*
 * Pushes the previous slide left while the new slide enters from the right edge by the same
 * offset.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class PushLeftTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            int barWidth = (int)(bounds.Width * progress);

            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, new Point(bounds.X - barWidth, bounds.Y), cache);

            Rectangle destRect = new Rectangle(bounds.Right - barWidth, bounds.Y, barWidth, bounds.Height);
            // Draws the new slide at destRect's corner at its own size, clipped to destRect, so
            // width 800 at 0.25 shows its first 200 columns at 600–800.
            g.DrawImageUnscaledAndClipped(CurrentSlide, destRect);
        }
    }
}
