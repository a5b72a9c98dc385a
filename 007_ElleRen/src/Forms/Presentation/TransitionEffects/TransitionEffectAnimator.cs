/*
 * Base for slide transitions: Start records the outgoing and incoming slide bitmaps and the start
 * time, and each Draw passes the elapsed fraction of the duration to a subclass's DrawStep. Unlike
 * the element animators, there are no wait periods and the fraction is only capped at 1.
 * IsCompleted just tests that cap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace ElleRen.Forms.Presentation.TransitionEffects {
    public abstract class TransitionEffectAnimator {
        private Bitmap previousSlide;
        private Bitmap currentSlide;
        private DateTime animationStart;
        private int durationInMS;

        public Bitmap PreviousSlide { get { return previousSlide; } }

        public Bitmap CurrentSlide { get { return currentSlide;} }

        public DateTime AnimationStart { get { return animationStart;} }

        public int DurationInMS { get { return durationInMS; } set { durationInMS = value; } }

        public bool IsCompleted { get { return AnimationProgress >= 1f; } }

        /// <summary>
        /// No constructor sets the duration, so it must come from the setter or from Start before
        /// drawing.
        /// </summary>
        public float AnimationProgress { get { return Math.Min((float)DateTime.Now.Subtract(animationStart).TotalMilliseconds / durationInMS, 1); } }

        public void Draw(Graphics g, System.Drawing.Rectangle bounds) {
            DrawStep(g, bounds,AnimationProgress);
        }

        public void Start(Bitmap previousSlide, Bitmap currentSlide, int? durationInMS = null) {
            if(durationInMS!=null)this.durationInMS = (int)durationInMS;
            this.previousSlide = previousSlide;
            this.currentSlide = currentSlide;

            animationStart = DateTime.Now;
        }
        protected abstract void DrawStep(Graphics g, System.Drawing.Rectangle bounds, float progress);

    }
}
