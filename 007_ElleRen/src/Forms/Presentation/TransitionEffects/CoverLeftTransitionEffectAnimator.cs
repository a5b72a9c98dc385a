/*
 * Slides the new slide in from the right edge over the previous slide, which is stretched to the
 * bounds on each step.
 */
using System.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class CoverLeftTransitionEffectAnimator : TransitionEffectAnimator
    {
        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                g.DrawImage(PreviousSlide, bounds);

            int barWidth = (int)(bounds.Width * progress);

            Rectangle destRect = new Rectangle(bounds.Right - barWidth, bounds.Y,
                barWidth, bounds.Height);

            // At width 800 and progress 0.25, the new slide's first 200 columns land at 600–800.
            g.DrawImage(CurrentSlide, destRect, 0, 0, barWidth, bounds.Height, GraphicsUnit.Pixel);
        }
    }
}
