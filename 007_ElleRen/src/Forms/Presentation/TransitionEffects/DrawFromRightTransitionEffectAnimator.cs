/*
 * Shows the new slide in a band that grows leftward from the right edge of the bounds, drawn over
 * the previous slide.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class DrawFromRightTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int barWidth = (int)(bounds.Width * progress);

            Rectangle destRect = new Rectangle(bounds.Right - barWidth, bounds.Y, barWidth, bounds.Height);

            // destRect.Width equals barWidth, so the source x is 0 and the band shows the new
            // slide's leftmost columns. Width 800 at 0.25 draws columns 0–200 into columns
            // 600–800.
            g.DrawImage(CurrentSlide, destRect, destRect.Width - barWidth, 0, 
                destRect.Width, destRect.Height, GraphicsUnit.Pixel);
        }
    }
}
