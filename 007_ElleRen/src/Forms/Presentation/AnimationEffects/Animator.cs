/*
 * Base for element entrance effects: a caller builds a subclass from an Animation, calls Start
 * with the element's bitmap and bounds, then calls Draw on each repaint until IsCompleted.
 * Progress comes from wall-clock time since Start, shifted by the Animation's wait-before delay
 * and clamped to 0–1. Each subclass turns that fraction into a partial drawing in DrawStep.
 */
using System;
using System.Drawing;
using System.Linq;

using ElleRen.Core.Diagrams.Presentation;

namespace ElleRen.Forms.Presentation.AnimationEffects {
    public abstract class Animator {
        private Bitmap animatedElement;
        private Rectangle animatedElementBounds;
        private DateTime animationStart;
        private int durationInMS;
        private Animation animation;

        public Bitmap AnimatedElement { get { return animatedElement; } }
        
        public Rectangle AnimatedElementBounds { get { return animatedElementBounds; } }

        public DateTime AnimationStart { get { return animationStart; } }

        public int DurationInMS { get { return durationInMS; } set { durationInMS = value; } }

        public Animation Animation { get { return animation; } set { animation = value; } }

        /// <summary>
        /// The element is complete once the elapsed time covers the wait-before, the duration and
        /// the wait-after together. Both this and AnimationProgress read Animation, so it must be
        /// set first.
        /// </summary>
        public bool IsCompleted { get { return DateTime.Now.Subtract(animationStart).TotalMilliseconds>=durationInMS+animation.WaitBeforeInMS+animation.WaitAfterInMS; } }

        /// <summary>
        /// Example: wait-before 500 and duration 1000 give 0.5 at 1000 ms after Start.
        /// </summary>
        public float AnimationProgress { get { return Math.Max(Math.Min(((float)DateTime.Now.Subtract(animationStart).TotalMilliseconds-animation.WaitBeforeInMS) / durationInMS, 1),0); } }

        public Animator() { }

        public Animator(Animation animation) {
            this.animation = animation;
            durationInMS = animation.DurationInMS;
        }

        public void Draw(Graphics g, Rectangle bounds) {
            // Nothing is drawn until Start supplies a bitmap.
            if (animatedElement == null) return;

            DrawStep(g, bounds, AnimationProgress);
        }

        public virtual void Start(Bitmap animatedElement, Rectangle animatedElementBounds, Nullable<int> durationInMS = null) {
            // Null keeps the duration taken from the Animation or from the DurationInMS setter.
            if (durationInMS != null) this.durationInMS = (int)durationInMS;

            this.animatedElement = animatedElement;
            this.animatedElementBounds = animatedElementBounds;

            animationStart = DateTime.Now;
        }

        protected abstract void DrawStep(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, float progress);
    }
}
