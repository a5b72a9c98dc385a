/*
 * Shows the new slide in a band that grows upward from the bottom of the bounds, drawn over the
 * previous slide.
 */
using System.Linq;

using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    /// <summary>
    /// Displays draw from bottom transition.
    /// </summary>
    public class DrawFromBottomTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int barHeight = (int)(bounds.Height * progress);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Bottom - barHeight, bounds.Width, barHeight);
            // Because destRect.Height equals barHeight, the source y works out to 0, so the band
            // shows the new slide's top rows. At height 600 and progress 0.25, rows 0–150 are
            // drawn into the bottom 150 rows.
            g.DrawImage(CurrentSlide, destRect, 0, destRect.Height - barHeight, 
                destRect.Width, destRect.Height, GraphicsUnit.Pixel);
        }
    }
}
