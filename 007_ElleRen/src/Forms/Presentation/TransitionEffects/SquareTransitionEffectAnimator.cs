/*
 * Reveals the new slide through a square clip that grows from the centre of the bounds, drawn over
 * the previous slide.
 */
using System;

using System.Drawing;
using GarreTix.Common.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class SquareTransitionEffectAnimator : TransitionEffectAnimator
    {
        private BitmapCache cache = new BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            var center = DrawingUtils.GetCenterOfRectangle(bounds);
            var maxDistance = Math.Sqrt(Math.Pow(bounds.Width / 2, 2) + Math.Pow(bounds.Height / 2, 2));

            var distanceFromCenter = (int)(maxDistance * progress);

            var path = new GraphicsPath();
            // The half-side is a fraction of half the diagonal, not of half the width or height.
            // For 800×600 that is 500, so the square covers the whole slide from progress 0.8 on
            // and grows past the bounds after that.
            path.AddRectangle(new Rectangle(center.X - distanceFromCenter, center.Y - distanceFromCenter, distanceFromCenter * 2, distanceFromCenter * 2));

            g.SetClip(path, CombineMode.Replace);
            g.DrawImageUnscaled(CurrentSlide, bounds.X, bounds.Y);
            g.ResetClip();
        }
    }
}
