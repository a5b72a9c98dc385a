/*
 * Abstract base for the small handles drawn on an inline object in rendered text, which the user
 * drags to move or resize it. It holds the grip's screen rectangle, the object it acts on and the
 * rendering cache that subclasses query for the object's rendered bounds. A drag starts with
 * MoveStart, which records the pointer position and the object's size; Move follows, and
 * subclasses measure the drag distance from that start point. Subclasses also supply the cursor
 * and recompute GripBounds in UpdateBounds.
 */
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core.Utils;
using System.Drawing.Drawing2D;

namespace ElleRen.Core.TextRendering.Grips
{
    public abstract class Grip
    {
        #region Member Variables

        private Rectangle gripBounds;
        private InlineObject handledObject;
        private RenderedTextCache rendering;
        /// <summary>
        /// Pointer position when the drag began; subclasses subtract it from the current position
        /// to get the drag distance.
        /// </summary>
        private PointF startPosition;
        private SizeF objectOriginalSize;

        #endregion

        #region Properties

        public Rectangle GripBounds
        {
            get { return this.gripBounds; }
            set { this.gripBounds = value; }
        }

        public InlineObject HandledObject
        {
            get { return this.handledObject; }
            set { this.handledObject = value; }
        }

        public RenderedTextCache Rendering
        {
            get { return this.rendering; }
            set { this.rendering = value; }
        }

        protected PointF StartPosition
        {
            get { return startPosition; }
            set { startPosition = value; }
        }

        protected SizeF ObjectOriginalSize
        {
            get { return objectOriginalSize; }
            set { objectOriginalSize = value; }
        }

        #endregion

        #region Constructors

        public Grip(InlineObject obj, RenderedTextCache rendering)
        {
            this.handledObject = obj;
            this.rendering = rendering;
        }

        #endregion

        #region Methods

        /// <summary>Picks the point to drag</summary>
        public virtual void MoveStart(PointF position, Keys modifierKeys)
        {
            // With no handled object, both fields keep their previous values, which are zero if
            // MoveStart never ran.
            if (this.handledObject != null)
            {
                startPosition = position;
                objectOriginalSize = this.handledObject.Size;
            }
        }

        /// <summary>Finalizes drag action if any action is needed</summary>
        public virtual void MoveEnd(PointF position, Keys modifierKeys)
        {
        }

        public static Rectangle GetBounds(float x, float y)
        {
            // Builds an 8x8 square centred on (x, y). X is truncated after subtracting 4 and y
            // before, so x=10.7, y=20.9 gives left (int)6.7=6 and top 20-4=16.
            return new Rectangle((int)(x - 4f), (int)(y) - 4, 8, 8);
        }

        /// <summary>
        /// An active grip gets a white gloss fill and a 2-pixel black border; an inactive one gets
        /// a vertical blue-to-white gradient and a 1-pixel border.
        /// </summary>
        public virtual void Draw(Graphics g, bool isActive)
        {
            if (isActive)
            {
                g.FillGlossRoundRectangle(Brushes.White, gripBounds, 2);
                Pen pen = new Pen(Color.Black, 2);
                g.DrawRoundRectangle(pen, gripBounds, 2);
            }
            else
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush(gripBounds, Color.DodgerBlue, Color.White, LinearGradientMode.Vertical);
                g.FillGlossRoundRectangle(gradientBrush, gripBounds, 2);
                Pen pen = new Pen(Color.Black, 1);
                g.DrawRoundRectangle(pen, gripBounds, 2);
            }
        }

        #endregion

        public void Offset(Point point)
        {
            // Calls Offset on the field itself; through the GripBounds property it would only
            // change a copy of the Rectangle struct.
            this.gripBounds.Offset(point);
        }


        public abstract void Move(PointF position, Keys modifierKeys);
        public abstract Cursor GetCursor();
        public abstract void UpdateBounds();
    }
}
