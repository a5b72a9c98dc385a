/*
 * Cross-fades by drawing the previous slide, then drawing the new slide over it with an opacity
 * equal to progress.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class FadeTransitionEffectAnimator : TransitionEffectAnimator
    {
        private GarreTix.Common.Drawing.BitmapCache cache = new GarreTix.Common.Drawing.BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                GarreTix.Common.Drawing.BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            ColorMatrix cm = new ColorMatrix();
            // A new ColorMatrix is the identity, and Matrix33 scales alpha. Progress 0.5 draws the
            // new slide half transparent, and 1 draws it fully opaque.
            cm.Matrix33 = progress;

            ImageAttributes ia = new ImageAttributes();
            ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            g.DrawImage(CurrentSlide, bounds, 0, 0, bounds.Width, bounds.Height, GraphicsUnit.Pixel, ia);
        }
    }
}
