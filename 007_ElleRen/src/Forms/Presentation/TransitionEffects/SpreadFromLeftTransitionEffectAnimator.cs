/*
 * Grows a band from the left edge and scales the whole new slide into it, drawn over the previous
 * slide.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class SpreadFromLeftTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Y, (int)(bounds.Width * progress),
                bounds.Height);

            InterpolationMode oldMode = g.InterpolationMode;
            // The full slide is compressed horizontally: width 800 at progress 0.25 draws all 800
            // columns into a 200-pixel strip.
            g.DrawImage(CurrentSlide, destRect);
            g.InterpolationMode = oldMode;
        }
    }
}
