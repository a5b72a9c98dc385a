/*
 * Pushes the previous slide up while the new slide rises in from the bottom edge by the same
 * offset.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class PushUpTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            int barHeight = (int)(bounds.Height * progress);

            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, new Point(bounds.X, bounds.Y - barHeight), cache);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Bottom - barHeight, bounds.Width, barHeight);
            // Height 600 at 0.25 moves the previous slide up 150 and copies the new slide's rows
            // 0–150 into the bottom 150 rows.
            g.DrawImage(CurrentSlide, destRect, 0, 0,
                bounds.Width, barHeight, GraphicsUnit.Pixel);
        }
    }
}
