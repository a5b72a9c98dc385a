/*
 * Keeps an entity snapped onto its container's edge, with its center on the border line. After its
 * bounds change, its container changes, the container moves it, or the container is resized,
 * SetCorrectPosition runs. It picks the left or right side when the item's top lies inside the
 * container's vertical span, and otherwise the top or bottom. It moves the item's center onto the
 * nearer edge of that pair, then clamps both coordinates so the center stays within the
 * container's rectangle. Nothing moves when there is no container or when the container is an
 * ItemPlaceholder.
 */
using System;
using ElleRen.Projecting;
using System.Drawing;
using ElleRen.Logic;

namespace ElleRen.DiagramItems.Concrete
{
    [Serializable]
    abstract class ConcreteBorderElement : ConcreteEntity
    {
        protected ConcreteBorderElement() : base()
        {
        }

        public ConcreteBorderElement(AbstractDiagramItem item)
            : base(item)
        {
        }

        public ConcreteBorderElement(AbstractDiagramItem item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        protected override void OnBoundsChanged()
        {
            base.OnBoundsChanged();

            SetCorrectPosition();
        }

        /// <summary>
        /// Adjusts the bounds field in place. Each hook below calls this only after its base
        /// implementation has run.
        /// </summary>
        private void SetCorrectPosition()
        {
            if (Container != null && !(Container is ItemPlaceholder))
            {
                // Example: for a container from Y 0 to 100 and an item of height 20, the
                // left/right sides are chosen when 0 <= Y < 90.
                if (bounds.Y >= Container.Bounds.Top && bounds.Y < Container.Bounds.Bottom - bounds.Height / 2)
                {
                    // Laterally
                    float distanceLeft = Math.Abs(bounds.Left - Container.Bounds.Left);
                    // Both distances are measured from the item's left edge. Example: for a
                    // container spanning X 0 to 200 and an item of width 20 at X 150, distanceLeft
                    // is 150 and distanceRight is 50, so the item goes right, with X = 200 - 10 =
                    // 190.
                    float distanceRight = Math.Abs(bounds.Left - Container.Bounds.Right);
                    if (distanceLeft < distanceRight)
                    {
                        // Left
                        bounds.X = Container.Bounds.Left - bounds.Width / 2;
                    }
                    else
                    {
                        // Right
                        bounds.X = Container.Bounds.Right - bounds.Width / 2;
                    }
                }
                else
                {
                    // Horizontally
                    float distanceTop = Math.Abs(bounds.Top - Container.Bounds.Top);
                    // The item's top edge is compared with both horizontal borders, and ties go to
                    // the bottom.
                    float distanceBottom = Math.Abs(bounds.Top - Container.Bounds.Bottom);

                    if (distanceTop < distanceBottom)
                    {
                        bounds.Y = Container.Bounds.Top - bounds.Height / 2;
                    }
                    else
                    {
                        bounds.Y = Container.Bounds.Bottom - bounds.Height / 2;
                    }
                }

                // Container must be between borders
                if (bounds.Left < Container.Bounds.Left - bounds.Width/2)
                {
                    bounds.X = Container.Bounds.Left - bounds.Width / 2;
                }
                // Together with the check above, this clamps X into [Left - w/2, Right - w/2].
                // Example: after a top or bottom snap, an item of width 20 at X -40 beside a
                // container starting at 0 becomes X -10.
                if (bounds.Left > Container.Bounds.Right - bounds.Width / 2)
                {
                    bounds.X = Container.Bounds.Right - bounds.Width / 2;
                }

                // These two checks clamp Y the same way, into [Top - h/2, Bottom - h/2].
                if (bounds.Top < Container.Bounds.Top - bounds.Height / 2)
                {
                    bounds.Y = Container.Bounds.Top - bounds.Height / 2;
                }
                if (bounds.Top > Container.Bounds.Bottom - bounds.Height / 2)
                {
                    bounds.Y = Container.Bounds.Bottom - bounds.Height / 2;
                }
            }
        }

        protected override void OnContainerChanged()
        {
            base.OnContainerChanged();

            SetCorrectPosition();
        }

        /// <summary>
        /// Re-snaps after the container repositions the item, so the item cannot end up off the
        /// border.
        /// </summary>
        protected override void OnUpdatedLocationByContainer()
        {
            base.OnUpdatedLocationByContainer();

            SetCorrectPosition();
        }

        protected override void OnContainerBoundsChanged()
        {
            base.OnContainerBoundsChanged();

            SetCorrectPosition();
        }
    }
}
