/*
 * Slides the element in from its right edge: the strip at the right shows the bitmap's left
 * columns, so its left edge enters first.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class EjectFromRightAnimator : Animator {
        public EjectFromRightAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int width = (int)(AnimatedElementBounds.Width * progress);

            Rectangle dest = new Rectangle(AnimatedElementBounds.Right - width, AnimatedElementBounds.Y, width, AnimatedElementBounds.Height);
            // Width 200 at progress 0.25 draws columns 0–49 at Right-50.
            g.DrawImage(AnimatedElement, dest, 0, 0, width, dest.Height, GraphicsUnit.Pixel);
        }
    }
}
