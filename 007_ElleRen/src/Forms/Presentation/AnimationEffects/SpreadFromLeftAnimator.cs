/*
 * Stretches the whole bitmap into a region anchored at the left edge whose width grows with
 * progress, so the element expands rightward rather than being uncovered.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class SpreadFromLeftAnimator : Animator {
        public SpreadFromLeftAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Y, (int)(AnimatedElementBounds.Width * progress), AnimatedElementBounds.Height);
            g.DrawImage(AnimatedElement, dest);
        }
    }
}
