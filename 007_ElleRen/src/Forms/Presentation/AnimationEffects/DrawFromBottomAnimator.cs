/*
 * Uncovers the element from its bottom edge upward without moving or scaling it.
 */
using System.Drawing;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class DrawFromBottomAnimator : Animator {
        public DrawFromBottomAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            int height = (int)(AnimatedElementBounds.Height * progress);

            Rectangle dest = new Rectangle(AnimatedElementBounds.X, AnimatedElementBounds.Bottom - height, AnimatedElementBounds.Width, height);
            // The source strip starts Height-height rows down, matching dest; with height 100 and
            // progress 0.3, bitmap rows 70–99 land in the bottom 30 rows.
            g.DrawImage(AnimatedElement, dest, 0, AnimatedElementBounds.Height-height, dest.Width, dest.Height, GraphicsUnit.Pixel);
        }
    }
}
