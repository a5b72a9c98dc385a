using System;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Concrete
{
    /// <summary>
    /// Element that sits on the border of its container (a port, a pin, an entry point): it snaps to
    /// the container side it is closest to, its centre on the border line (Center), just inside it
    /// (Inside) or just outside it (Outside).
    /// </summary>
    [Serializable]
    public abstract class ConcreteBorderElement : ConcreteEntity
    {
        protected ConcreteBorderElement()
        {
        }

        public ConcreteBorderElement(ModelElement item) : base(item)
        {
        }

        public ConcreteBorderElement(ModelElement item, RectangleF bounds) : base(item, bounds)
        {
        }

        /// <summary>
        /// The container side the element sits on; Unknown lets the next snap pick the closest side.
        /// </summary>
        public BorderElementPosition BorderSide { get; set; } = BorderElementPosition.Unknown;

        public virtual BorderElementAlignment BorderElementAlignment { get; protected set; } = BorderElementAlignment.Center;

        protected override void OnContainerBoundsChanged()
        {
            base.OnContainerBoundsChanged();
            SnapToContainerBorder();
        }

        /// <summary>
        /// Puts the element on its container's border, on the side given by BorderSide or, when that
        /// is Unknown, on the closest side, and keeps it within the side's length.
        /// </summary>
        public void SnapToContainerBorder()
        {
            if (Container == null || Container is ItemPlaceholder)
                return;

            RectangleF c = Container.Bounds;
            RectangleF b = Bounds;
            if (BorderSide == BorderElementPosition.Unknown)
                BorderSide = ClosestSide(c, b);

            // Center puts the element's middle on the line; Inside and Outside move it half its size in or out.
            float offsetX = BorderElementAlignment == BorderElementAlignment.Inside ? b.Width / 2f : BorderElementAlignment == BorderElementAlignment.Outside ? -b.Width / 2f : 0;
            float offsetY = BorderElementAlignment == BorderElementAlignment.Inside ? b.Height / 2f : BorderElementAlignment == BorderElementAlignment.Outside ? -b.Height / 2f : 0;
            switch (BorderSide)
            {
                case BorderElementPosition.Left:
                    b.X = c.Left - b.Width / 2f + offsetX;
                    break;
                case BorderElementPosition.Right:
                    b.X = c.Right - b.Width / 2f - offsetX;
                    break;
                case BorderElementPosition.Top:
                    b.Y = c.Top - b.Height / 2f + offsetY;
                    break;
                case BorderElementPosition.Bottom:
                    b.Y = c.Bottom - b.Height / 2f - offsetY;
                    break;
            }

            // keep it along the side, within the container's extent
            if (BorderSide == BorderElementPosition.Left || BorderSide == BorderElementPosition.Right)
                b.Y = Math.Max(c.Top - b.Height / 2f, Math.Min(b.Y, c.Bottom - b.Height / 2f));
            else
                b.X = Math.Max(c.Left - b.Width / 2f, Math.Min(b.X, c.Right - b.Width / 2f));

            if (b != Bounds)
                Bounds = b;
        }

        private static BorderElementPosition ClosestSide(RectangleF c, RectangleF b)
        {
            float x = b.X + b.Width / 2f, y = b.Y + b.Height / 2f;
            float left = Math.Abs(x - c.Left), right = Math.Abs(x - c.Right), top = Math.Abs(y - c.Top), bottom = Math.Abs(y - c.Bottom);
            float min = Math.Min(Math.Min(left, right), Math.Min(top, bottom));
            if (min == left) return BorderElementPosition.Left;
            if (min == right) return BorderElementPosition.Right;
            return min == top ? BorderElementPosition.Top : BorderElementPosition.Bottom;
        }
    }
}
