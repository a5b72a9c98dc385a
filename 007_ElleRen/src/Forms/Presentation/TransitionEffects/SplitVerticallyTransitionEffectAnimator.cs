/*
 * Uncovers the new slide in place through a horizontal band that grows from the vertical centre of
 * the bounds.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class SplitVerticallyTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int height = (int)(bounds.Height * progress);

            // Destination and source share the offset, so height 600 at 0.5 gives a 300-row band
            // from row 150 to row 450 of both; integer division rounds the offset down.
            Rectangle destRect = new Rectangle(bounds.X, bounds.Y + (bounds.Height - height) / 2, bounds.Width,
                height);

            g.DrawImage(CurrentSlide, destRect,
                0, (bounds.Height - height) / 2, bounds.Width, height, GraphicsUnit.Pixel);
        }
    }
}
