/*
 * Moves the element in a straight line from a configured start point to its final place. The start
 * point is fixed at construction, but the path is resolved only in Start, once the bounds are
 * known, so Start must run before drawing. Each axis of the start point is either absolute or an
 * offset from the element's centre.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;

using GarreTix.Common.Drawing;
using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public class MoveAnimator : Animator {
        private Point startPosition;
        private Point realStartPosition;
        private Point realEndPosition;

        private bool relativeStartPositionX;
        private bool relativeStartPositionY;

        public MoveAnimator(Animation animation, Point startPoint, bool isRelativeX = false, bool isRelativeY = false) : base(animation) {
            startPosition = startPoint;
            relativeStartPositionX = isRelativeX;
            relativeStartPositionY = isRelativeY;
        }

        public override void Start(Bitmap animatedElement, System.Drawing.Rectangle animatedElementBounds, Nullable<int> durationInMS = null) {
            // The base Start must run first because the end point reads AnimatedElementBounds.
            base.Start(animatedElement, animatedElementBounds, durationInMS);

            realEndPosition = DrawingUtils.GetCenterOfRectangle(AnimatedElementBounds);
            realStartPosition = startPosition;
            if (relativeStartPositionX)
                realStartPosition.X = realEndPosition.X + startPosition.X;
            if (relativeStartPositionY)
                realStartPosition.Y = realEndPosition.Y + startPosition.Y;
        }

        protected override void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress) {
            float currentX = realStartPosition.X * (1-progress) + realEndPosition.X * progress;
            float currentY = realStartPosition.Y * (1 - progress) + realEndPosition.Y * progress;

            // The interpolated point is the image centre, so at progress 1 the top-left returns to
            // the bounds origin, apart from integer halving.
            g.DrawImageUnscaled(AnimatedElement, (int)(currentX - AnimatedElementBounds.Width / 2), (int)(currentY - AnimatedElementBounds.Height / 2));
            g.ResetClip();
        }
    }
}
