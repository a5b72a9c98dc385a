/*
 * Reveals the new slide through a circular clip that grows from the centre of the bounds, drawn
 * over the previous slide, which is painted first when there is one.
 */
using System;

using System.Drawing;
using GarreTix.Common.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    public class CircleTransitionEffectAnimator : TransitionEffectAnimator
    {
        private BitmapCache cache = new BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            var center = DrawingUtils.GetCenterOfRectangle(bounds);
            // Half the diagonal, using integer halves: for 800×600 this is sqrt(400²+300²) = 500,
            // so at progress 1 the circle reaches the corners, and at 0.5 its radius is 250.
            var maxDistance = Math.Sqrt(Math.Pow(bounds.Width / 2, 2) + Math.Pow(bounds.Height / 2, 2));

            var distanceFromCenter = (int)(maxDistance * progress);

            var path = new GraphicsPath();
            path.AddEllipse(center.X - distanceFromCenter, center.Y - distanceFromCenter, distanceFromCenter * 2, distanceFromCenter * 2);

            g.SetClip(path, CombineMode.Replace);
            g.DrawImageUnscaled(CurrentSlide, bounds.X, bounds.Y);
            g.ResetClip();
        }
    }
}
