/*
 * Stretches the whole bitmap into a region anchored at the right edge whose width grows with
 * progress; the two-argument DrawImage call scales the image to fit.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class SpreadFromRightAnimator : Animator {
        public SpreadFromRightAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int width = (int)(AnimatedElementBounds.Width * progress);

            Rectangle dest = new Rectangle(AnimatedElementBounds.Right - width, AnimatedElementBounds.Y, width, AnimatedElementBounds.Height);
            g.DrawImage(AnimatedElement, dest);
        }
    }
}
