/*
 * Uncovers the new slide in place from top to bottom over the previous slide.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class DrawFromTopTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int barHeight = (int)(bounds.Height * progress);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, barHeight);
            // Equal source and destination sizes keep the image unscaled: height 600 at progress
            // 0.25 copies rows 0–150 into the top 150 rows.
            g.DrawImage(CurrentSlide, destRect, 0, 0,
                destRect.Width, destRect.Height, GraphicsUnit.Pixel);
        }
    }
}
