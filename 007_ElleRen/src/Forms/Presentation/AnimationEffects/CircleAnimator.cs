/*
 * Reveals the element through a circular clip centred on its bounds whose radius grows with
 * progress, leaving the bitmap unscaled and in place.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

using GarreTix.Common.Drawing;
using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class CircleAnimator : Animator {
        public CircleAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            Point center = DrawingUtils.GetCenterOfRectangle(AnimatedElementBounds);
            // The radius is the half-diagonal, so the full circle covers the corners; 200x100
            // gives about 111.8, and progress 0.5 gives a radius of 55.
            double r = Math.Sqrt(Math.Pow(AnimatedElementBounds.Width/2,2) + Math.Pow(AnimatedElementBounds.Height / 2, 2));
            int currentR = (int)(r * progress);
            GraphicsPath newGp = new System.Drawing.Drawing2D.GraphicsPath();
            newGp.AddEllipse(center.X - currentR, center.Y - currentR, currentR * 2, currentR * 2);

            g.SetClip(newGp);
            g.DrawImageUnscaled(AnimatedElement, AnimatedElementBounds.X, AnimatedElementBounds.Y);
            // ResetClip also drops any clip the caller had set on this Graphics.
            g.ResetClip();
        }
    }
}
