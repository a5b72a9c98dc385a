/*
 * Zoom transition: the previous slide, if any, is painted full size, then the current slide is
 * drawn over it, scaled by progress and centred in bounds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using GarreTix.Common.Drawing;

namespace ElleRen.Forms.Presentation.TransitionEffects {
    public class ZoomTransitionEffectAnimator : TransitionEffectAnimator {
        /// <summary>
        /// This instance's single cache is passed to every previous-slide render it makes.
        /// </summary>
        private BitmapCache cache = new BitmapCache();

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {

            if(PreviousSlide != null) BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            int newWidth = (int)(bounds.Width * progress);
            int newHeight = (int)(bounds.Height * progress);
        
            System.Drawing.Drawing2D.InterpolationMode oldInterpolationMode = g.InterpolationMode;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;

            g.DrawImage(CurrentSlide, new System.Drawing.Rectangle(bounds.X + (bounds.Width-newWidth)/2, bounds.Y + (bounds.Height - newHeight)/2, newWidth, newHeight));
            
            // Restoring the caller's interpolation mode keeps the bilinear setting from leaking
            // into later drawing on the same Graphics.
            g.InterpolationMode = oldInterpolationMode;
        }
    }
}
