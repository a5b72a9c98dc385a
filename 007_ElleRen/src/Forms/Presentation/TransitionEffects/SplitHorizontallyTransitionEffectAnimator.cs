/*
 * Uncovers the new slide in place through a vertical band that widens outward from the horizontal
 * centre of the bounds.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class SplitHorizontallyTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int width = (int)(bounds.Width * progress);

            // Destination and source use the same offset, so the band is unscaled. Width 800 at
            // 0.5 gives width 400 and offset 200, showing columns 200–600; integer division rounds
            // odd offsets down.
            Rectangle destRect = new Rectangle(bounds.X + (bounds.Width - width) / 2, bounds.Y, width,
                bounds.Height);

            g.DrawImage(CurrentSlide, destRect,
                (bounds.Width - width) / 2, 0, width, bounds.Height, GraphicsUnit.Pixel);
        }
    }
}
