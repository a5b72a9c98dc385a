/*
 * Stretches the whole bitmap into a region anchored at the top edge whose height grows with
 * progress, expanding the element downward.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class SpreadFromTopAnimator : Animator {
        public SpreadFromTopAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Y, AnimatedElementBounds.Width, (int)(AnimatedElementBounds.Height * progress));
            g.DrawImage(AnimatedElement, dest);
        }
    }
}
