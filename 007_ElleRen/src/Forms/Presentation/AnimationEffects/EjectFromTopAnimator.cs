/*
 * Slides the element down into view from its top edge: the strip at the top shows the bitmap's
 * bottom rows.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class EjectFromTopAnimator : Animator {
        public EjectFromTopAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int height = (int)(AnimatedElementBounds.Height * progress);

            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Y, AnimatedElementBounds.Width, height);
            // Height 100 at progress 0.3 draws rows 70–99 into the top 30 rows.
            g.DrawImage(AnimatedElement, dest, 0, AnimatedElementBounds.Height - height, dest.Width, dest.Height, GraphicsUnit.Pixel);
        }
    }
}
