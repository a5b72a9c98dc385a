/*
 * Uncovers the element from its left edge rightward, copying the matching left columns of the
 * bitmap one to one, so the picture neither moves nor stretches.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class DrawFromLeftAnimator : Animator {
        public DrawFromLeftAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Y, (int)(AnimatedElementBounds.Width * progress), AnimatedElementBounds.Height);
            g.DrawImage(AnimatedElement, dest, 0, 0, dest.Width, dest.Height, GraphicsUnit.Pixel);
        }
    }
}
