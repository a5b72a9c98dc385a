/*
 * Reveals the element through a pie-shaped clip that sweeps around its centre as progress grows,
 * like a clock hand, with the bitmap drawn unscaled at its bounds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

using GarreTix.Common.Drawing;
using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class ClockAnimator : Animator {
        public ClockAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            Point center = DrawingUtils.GetCenterOfRectangle(AnimatedElementBounds);
            int r = (int)Math.Sqrt(Math.Pow(AnimatedElementBounds.Width/2,2) + Math.Pow(AnimatedElementBounds.Height / 2, 2));

            Rectangle circle = new Rectangle(center.X-r,center.Y-r,r*2,r*2);

            GraphicsPath newGp = new System.Drawing.Drawing2D.GraphicsPath();
            int angle = (int)(360 * progress);
            // GDI+ measures start angle 0 from the positive x-axis and sweeps clockwise, so
            // progress 0.25 uncovers the quarter from three to six o'clock.
            newGp.AddPie(circle, 0, angle);

            g.SetClip(newGp);
            g.DrawImageUnscaled(AnimatedElement, AnimatedElementBounds.X, AnimatedElementBounds.Y);
            g.ResetClip();
        }
    }
}
