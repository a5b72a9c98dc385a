/*
 * Uncovers the element from its right edge leftward while keeping it in place.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class DrawFromRightAnimator : Animator {
        public DrawFromRightAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int width = (int)(AnimatedElementBounds.Width * progress);

            Rectangle dest = new Rectangle(AnimatedElementBounds.Right - width, AnimatedElementBounds.Y, width, AnimatedElementBounds.Height);
            // Source x starts at Width-width so the right-hand columns match dest; width 200 at
            // progress 0.25 copies columns 150–199.
            g.DrawImage(AnimatedElement, dest, AnimatedElementBounds.Width-width, 0, dest.Width, dest.Height, GraphicsUnit.Pixel);
        }
    }
}
