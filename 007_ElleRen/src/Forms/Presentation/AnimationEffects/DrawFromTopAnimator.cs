/*
 * Uncovers the element from its top edge downward, copying the same top rows of the bitmap
 * unscaled, so the picture stays where it finally sits.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class DrawFromTopAnimator : Animator {
        public DrawFromTopAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Y, AnimatedElementBounds.Width, (int)(AnimatedElementBounds.Height * progress));
            g.DrawImage(AnimatedElement, dest, 0, 0, dest.Width, dest.Height, GraphicsUnit.Pixel);
        }
    }
}
