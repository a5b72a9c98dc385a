/*
 * Grows a band up from the bottom edge and squeezes the whole new slide into it, so the slide
 * stretches to full size as the band fills the bounds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class SpreadFromBottomTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int barHeight = (int)(bounds.Height * progress);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Bottom - barHeight, bounds.Width, barHeight);

            InterpolationMode oldMode = g.InterpolationMode;
            // This overload scales the entire image to destRect, so height 600 at progress 0.25
            // fits all 600 rows into the bottom 150.
            g.DrawImage(CurrentSlide, destRect);
            g.InterpolationMode = oldMode;
        }
    }
}
