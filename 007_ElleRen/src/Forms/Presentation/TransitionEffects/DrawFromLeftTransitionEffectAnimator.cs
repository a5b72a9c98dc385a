/*
 * Uncovers the new slide in place from left to right over the previous slide, without moving or
 * scaling it.
 */
using System.Linq;

using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    /// <summary>
    /// Displays draw from left transition effect.
    /// </summary>
    public class DrawFromLeftTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            // Source and destination widths are equal, so at width 800 and progress 0.25, columns
            // 0–200 of the new slide appear in the same 200 columns.
            Rectangle destRect = new Rectangle(bounds.X, bounds.Y, (int)(bounds.Width * progress), bounds.Height);

            g.DrawImage(CurrentSlide, destRect, 
                0, 0, destRect.Width, destRect.Height, GraphicsUnit.Pixel);
        }
    }
}
