/*
 * Reveals the new slide through a pie wedge that sweeps around the centre of the bounds as
 * progress rises, drawn on top of the previous slide.
 */
using System;

using System.Drawing;
using GarreTix.Common.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Forms.Presentation.TransitionEffects
{
    /// <summary>
    /// Displays clock effect transition.
    /// </summary>
    public class ClockTransitionEffectAnimator : TransitionEffectAnimator
    {
        private BitmapCache cache = new BitmapCache();

        protected override void DrawStep(Graphics g, Rectangle bounds, float progress)
        {
            if (PreviousSlide != null)
                BitmapRenderingUtils.RenderBitmap(g, PreviousSlide, bounds.Location, cache);

            var center = DrawingUtils.GetCenterOfRectangle(bounds);
            int maxDistance = (int)Math.Sqrt(Math.Pow(bounds.Width / 2, 2) + Math.Pow(bounds.Height / 2, 2));

            Rectangle ellipseRect = new Rectangle(center.X - maxDistance, center.Y - maxDistance, maxDistance * 2, maxDistance * 2);

            GraphicsPath path = new GraphicsPath();
            // Passed to AddPie as the sweep angle, starting at 0 degrees (three o'clock) and
            // turning clockwise on screen. Progress 0.25 gives a 90 degree quarter down to six
            // o'clock. The square around the centre has half the diagonal as its radius, so a full
            // sweep covers the corners.
            int endAngle = (int)(360 * progress);
            path.AddPie(ellipseRect, 0, endAngle);

            g.SetClip(path, CombineMode.Replace);

            g.DrawImageUnscaled(CurrentSlide, bounds.X, bounds.Y);

            g.ResetClip();
        }
    }
}
