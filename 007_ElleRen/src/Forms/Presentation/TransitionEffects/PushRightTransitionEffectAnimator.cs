/*
 * Pushes the previous slide right while the new slide enters from the left edge by the same
 * offset.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class PushRightTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            int barWidth = (int)(bounds.Width * progress);

            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, new Point(bounds.X + barWidth, bounds.Y), cache);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Y, barWidth, bounds.Height);
            // Width 800 at 0.25 puts the previous slide at x+200 and copies source columns 600–800
            // unscaled into the left 200 columns.
            g.DrawImage(CurrentSlide, destRect, bounds.Width - barWidth, 0,
                barWidth, bounds.Height, GraphicsUnit.Pixel);
        }
    }
}
