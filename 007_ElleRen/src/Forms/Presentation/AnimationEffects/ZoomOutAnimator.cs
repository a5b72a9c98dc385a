/*
 * Shrinks the element onto its final size from its centre, starting at twice that size.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class ZoomOutAnimator : Animator {
        public ZoomOutAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            // The scale runs from 2 at progress 0 to 1 at the end; at 0.5 a 200x100 element is
            // 300x150, shifted 50 left and 25 up.
            float inverted = 2 - progress;
            int width = (int)(AnimatedElementBounds.Width * inverted);
            int height = (int)(AnimatedElementBounds.Height * inverted);

            Rectangle dest = new Rectangle(AnimatedElementBounds.X + (AnimatedElementBounds.Width-width)/2, AnimatedElementBounds.Y + (AnimatedElementBounds.Height-height)/2, width, height);
            g.DrawImage(AnimatedElement, dest);
        }
    }
}
