/*
 * Stretches the whole bitmap into a strip anchored at the bottom edge whose height grows with
 * progress, so the element expands upward instead of being uncovered.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class SpreadFromBottomAnimator : Animator {
        public SpreadFromBottomAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int height = (int)(AnimatedElementBounds.Height * progress);

            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Bottom - height, AnimatedElementBounds.Width, height);
            g.DrawImage(AnimatedElement, dest);
        }
    }
}
