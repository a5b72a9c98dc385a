/*
 * Slides the new slide in from the left edge over the previous slide, which is stretched to the
 * bounds on each step.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class CoverRightTransitionEffectAnimator : TransitionEffectAnimator
    {
        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                g.DrawImage(PreviousSlide, bounds);

            int barWidth = (int)(bounds.Width * progress);

            Rectangle destRect = new Rectangle(bounds.X, bounds.Y,
                barWidth, bounds.Height);

            // Width 800 at progress 0.25: source columns 600–800 are copied unscaled to
            // destination columns 0–200.
            g.DrawImage(CurrentSlide, destRect, bounds.Width - barWidth, 0, barWidth, bounds.Height, GraphicsUnit.Pixel);
        }
    }
}
