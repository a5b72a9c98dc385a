/*
 * Reveals the element through a square clip centred on its bounds that grows with progress,
 * drawing the bitmap unscaled in place.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

using GarreTix.Common.Drawing;
using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class SquareAnimator : Animator {
        public SquareAnimator(Animation animation) : base(animation) { }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            Point center = DrawingUtils.GetCenterOfRectangle(AnimatedElementBounds);
            // The half-side is the half-diagonal, so the final square covers every corner; for
            // 200x100 it is about 111.8, which gives a 222-pixel square at progress 1.
            double r = Math.Sqrt(Math.Pow(AnimatedElementBounds.Width/2,2) + Math.Pow(AnimatedElementBounds.Height / 2, 2));
            int currentR = (int)(r * progress);
            GraphicsPath newGp = new System.Drawing.Drawing2D.GraphicsPath();

            newGp.AddRectangle(new System.Drawing.Rectangle(center.X - currentR, center.Y - currentR, currentR * 2, currentR * 2));

            g.SetClip(newGp);
            g.DrawImageUnscaled(AnimatedElement, AnimatedElementBounds.X, AnimatedElementBounds.Y);
            g.ResetClip();
        }
    }
}
