/*
 * Slides the new slide down over the previous one: a band whose height grows with progress shows
 * the new slide's bottom rows at the top.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    /// <summary>
    /// Displays coverage down transition.
    /// </summary>
    public class CoverDownTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int y = (int)(bounds.Height * progress);

            Rectangle destRect = new Rectangle(bounds.X, 0,
                bounds.Width, y);

            // For height 600 at progress 0.25, y is 150, and source rows 450–600 are copied
            // unscaled into the top 150 rows.
            g.DrawImage(CurrentSlide, destRect, 
                0, bounds.Height - y, bounds.Width, y, GraphicsUnit.Pixel);
        }
    }
}
