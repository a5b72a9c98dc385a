/*
 * Slides the element up into view from its bottom edge: the visible strip at the bottom shows the
 * bitmap's top rows.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class EjectFromBottomAnimator : Animator {
        public EjectFromBottomAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int height = (int)(AnimatedElementBounds.Height * progress);

            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Bottom - height, AnimatedElementBounds.Width, height);
            // With height 100 and progress 0.3, rows 0–29 are drawn into the bottom 30 rows.
            g.DrawImage(AnimatedElement, dest, 0, 0, dest.Width, height, GraphicsUnit.Pixel);
        }
    }
}
