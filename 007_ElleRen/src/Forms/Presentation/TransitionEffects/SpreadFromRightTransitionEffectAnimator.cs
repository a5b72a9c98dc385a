/*
 * Grows a band leftward from the right edge and scales the whole new slide into it, drawn over the
 * previous slide.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class SpreadFromRightTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int barWidth = (int)(bounds.Width * progress);

            Rectangle destRect = new Rectangle(bounds.Right - barWidth, bounds.Y, barWidth, bounds.Height);

            InterpolationMode oldMode = g.InterpolationMode;
            // At width 800 and progress 0.25, the band spans 600–800, and all 800 columns of the
            // new slide are squeezed into those 200 pixels.
            g.DrawImage(CurrentSlide, destRect);
            g.InterpolationMode = oldMode;
        }
    }
}
