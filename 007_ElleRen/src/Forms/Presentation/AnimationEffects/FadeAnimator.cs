/*
 * Fades the element in by scaling each pixel's alpha by progress while drawing it unscaled at its
 * bounds.
 */
using System.Drawing;
using System.Drawing.Imaging;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class FadeAnimator : Animator {
        public FadeAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            ColorMatrix cmMatrix = new System.Drawing.Imaging.ColorMatrix();
            // A new ColorMatrix is the identity, and Matrix33 multiplies alpha, so progress 0.4
            // keeps 40 percent of each pixel's opacity.
            cmMatrix.Matrix33 = progress;
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(cmMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            g.DrawImage(AnimatedElement, AnimatedElementBounds, 0, 0, AnimatedElementBounds.Width, AnimatedElementBounds.Height, GraphicsUnit.Pixel, attributes);
        }
    }
}
