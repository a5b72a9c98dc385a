/*
 * Slides the element in from its left edge: the growing strip at the left shows the bitmap's
 * right-hand columns.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class EjectFromLeftAnimator : Animator {
        public EjectFromLeftAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int width = (int)(AnimatedElementBounds.Width * progress);
            
            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Y, width, AnimatedElementBounds.Height);
            // Width 200 at progress 0.25 draws columns 150–199 into the first 50 columns of the
            // bounds.
            g.DrawImage(AnimatedElement, dest, AnimatedElementBounds.Width - width, 0, dest.Width, dest.Height, GraphicsUnit.Pixel);
        }
    }
}
