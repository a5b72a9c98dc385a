/*
 * Grows a band down from the top edge and scales the whole new slide into it, drawn over the
 * previous slide.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class SpreadFromTopTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int barHeight = (int)(bounds.Height * progress);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, barHeight);

            InterpolationMode oldMode = g.InterpolationMode;
            // Height 600 at progress 0.25 squeezes all 600 rows into the top 150. The slide
            // reaches its natural size only when barHeight equals the height.
            g.DrawImage(CurrentSlide, destRect);
            g.InterpolationMode = oldMode;
        }
    }
}
