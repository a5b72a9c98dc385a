/*
 * Grows the whole element from its centre, scaling it to progress times its size.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class ZoomInAnimator : Animator {
        public ZoomInAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int width = (int)(AnimatedElementBounds.Width * progress);
            int height = (int)(AnimatedElementBounds.Height * progress);

            // The offsets take half of the shrinkage: 200x100 at progress 0.5 gives 100x50, placed
            // 50 right and 25 down.
            Rectangle dest = new Rectangle(AnimatedElementBounds.X + (AnimatedElementBounds.Width-width)/2, AnimatedElementBounds.Y + (AnimatedElementBounds.Height-height)/2, width, (int)(AnimatedElementBounds.Height * progress));
            g.DrawImage(AnimatedElement, dest);
        }
    }
}
