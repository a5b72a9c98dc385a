/*
 * Slides the new slide up from the bottom edge over the previous one, with its top rows leading.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    /// <summary>
    /// Displays coverage up transition.
    /// </summary>
    public class CoverUpTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int y = (int)(bounds.Height * progress);
            
            Rectangle destRect = new Rectangle(bounds.X, bounds.Bottom - y, 
                bounds.Width, y);

            // For height 600 at progress 0.25, y is 150, and source rows 0–150 are copied unscaled
            // into the bottom 150 rows of the bounds.
            g.DrawImage(CurrentSlide, destRect, 
                0, 0, bounds.Width, y, GraphicsUnit.Pixel);
        }
    }
}
