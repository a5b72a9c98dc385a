/*
 * Lays out a nested region that fills a horizontal band of its container rather than the whole
 * shape. When the container changes or resizes, ApplyBoundsConstraints stretches the region to the
 * container's width and orders all region siblings by Y. It adjusts the neighbours directly above
 * and below, then restacks every sibling downward from the top of the container's nesting area.
 * Each sibling gets at least 20 units, and the last one runs to the container's bottom. Sibling
 * bounds are written through SetBoundsWithoutAnyEffects, which assigns the field directly instead
 * of going through a property setter. AdjustBounds only grows a region shorter than 40 units,
 * anchoring it to the container bottom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Utils;
using ElleRen.Draw;
using ElleRen.Core.Stereotyping;
using ElleRen.Core.Stereotyping.Items;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Concrete;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public abstract class ConcreteNestedRegion<T> : ConcreteEntity<T>, IConcreteNestedRegion
        where T : ModelElement
    {
        /*
         * Models item that is drawn within part of the shape rather than whole shape as a parent.
         */
        public override bool IsRotationSupported
        {
            get
            {
                if (Container != null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public override float RotationAngle
        {
            get
            {
                // Reading the angle gives 0 while the region has a container, but the setter still
                // stores the value, so it shows again once the region has no container.
                if (IsRotationSupported)
                {
                    return base.RotationAngle;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                base.RotationAngle = value;
            }
        }

        public override bool AllowSnapLinesForNestedSiblings
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Every layout method here returns early when this is false, so a region without a
        /// container is left as it is.
        /// </summary>
        public virtual bool IsSupportedContainer
        {
            get
            {
                return Container != null;
            }
        }

        protected ConcreteNestedRegion()
        {
        }

        public ConcreteNestedRegion(T item)
            : base(item)
        {
        }

        public ConcreteNestedRegion(T item, RectangleF bounds)
            : base(item, bounds)
        {
        }

        public override void OnContainerChanged(IConcreteDiagramElement oldContainer)
        {
            base.OnContainerChanged(oldContainer);
            ApplyBoundsConstraints();
        }

        protected override void OnUpdatedLocationByContainer()
        {
            base.OnUpdatedLocationByContainer();

            AdjustBounds();
        }

        protected override void OnUpdatedNestedItemSize()
        {
            base.OnUpdatedNestedItemSize();

            AdjustBounds();
        }

        protected override void OnContainerBoundsChanged()
        {
            base.OnContainerBoundsChanged();
            ApplyBoundsConstraints();
        }

        /// <summary>
        /// Re-entrancy flag: AdjustBounds returns immediately if it is already running, so a nested
        /// call made while bounds are being changed does nothing.
        /// </summary>
        private bool adjustingBounds = false;

        private void AdjustBounds()
        {
            if (!IsSupportedContainer)
            {
                return;
            }
            if (adjustingBounds)
            {
                return;
            }

            adjustingBounds = true;

            // The minimum band height is 30 + 10 = 40. Example: container Bottom 200 and height 25
            // gives Y = 160 and height 40, so the region sits against the container's bottom edge.
            if (bounds.Height < (30 + 10))
            {
                bounds = new RectangleF(bounds.X, Container.Bounds.Bottom - (30 + 10), bounds.Width, 30 + 10);
                LayoutInvalidated = true;
            }

            adjustingBounds = false;
        }

        public override void ApplyBoundsConstraints()
        {
            base.ApplyBoundsConstraints();

            if (!IsSupportedContainer)
            {
                return;
            }

            // Without a nested element list there are no siblings to stack, so only the base
            // constraints apply.
            if(Container.NestedElements == null)
            {
                return;
            }

            // The container's layout is refreshed before its Bounds and nesting area are read
            // below.
            Container.RefreshLayout();
            LayoutInvalidated = true;
            RectangleF parentRect = Container.Bounds;
            // X and width come from the container, while Y and height are kept until the sibling
            // pass below.
            bounds = new RectangleF(parentRect.X, bounds.Y, parentRect.Width, bounds.Height);

            // The list includes this region and is ordered by Y, so the index is this region's
            // position in the vertical stack.
            List<IConcreteNestedRegion> sibilings = GetSiblingRegions();
            int index = sibilings.IndexOf(this);

            // The top region is snapped to the start of the container's nesting area.
            if (index == 0)
            {
                bounds.Y = Container.GetContainerNestingArea().Y;
            }

            if (index > 0)
            {
                IConcreteNestedRegion prev = sibilings[index - 1];
                if (prev != null)
                {
                    // The previous region's height becomes the gap from its top to this region's
                    // top, floored at 20. Example: previous Y 50 and this Y 120 give 70; this Y 60
                    // gives 20.
                    int prevHeight = Math.Max((int)(bounds.Y - prev.Bounds.Y), 20);
                    prev.SetBoundsWithoutAnyEffects(
                        DrawingUtils.ChangeHeight(prev.Bounds, prevHeight)
                        );
                }
            }

            if (index < sibilings.Count - 1)
            {
                IConcreteNestedRegion next = sibilings[index + 1];
                if (next != null)
                {
                    // The next region is moved so its top meets this region's bottom, and its
                    // height shrinks by the same amount, so its bottom edge stays put. Example:
                    // this bottom 150, next Y 140 and height 60 become Y 150 and height 50.
                    int nextChangeAmount = (int)(bounds.Bottom - next.Bounds.Y);
                    next.SetBoundsWithoutAnyEffects(
                        new RectangleF(
                            next.Bounds.X,
                            next.Bounds.Y + nextChangeAmount,
                            next.Bounds.Width,
                            next.Bounds.Height - nextChangeAmount)
                        );
                }
            }

            // A running cursor restacks all siblings top to bottom without gaps, starting from the
            // nesting area.
            float currentY = Container.GetContainerNestingArea().Y;
            for (int i = 0; i < sibilings.Count; i++)
            {
                IConcreteNestedRegion sibiling = sibilings[i];
                if (sibiling != null)
                {
                    IConcreteNestedRegion reg = (IConcreteNestedRegion)sibiling;
                    reg.SetBoundsWithoutAnyEffects(
                        DrawingUtils.ChangeY(reg.Bounds, currentY)
                        );
                    // Each sibling still to come below is reserved 20 units. Example: 3 siblings,
                    // i = 0, so 40 is reserved. With parent Bottom 300, currentY 100 and height
                    // 180, the sum 320 exceeds 300, so the height is cut to 300 - 100 - 40 = 160.
                    int remainingSibilingsHeight = (sibilings.Count - i - 1) * 20;
                    if ((currentY + reg.Bounds.Height + remainingSibilingsHeight) > parentRect.Bottom)
                    {
                        reg.SetBoundsWithoutAnyEffects(
                            DrawingUtils.ChangeHeight(reg.Bounds, parentRect.Bottom - reg.Bounds.Y - remainingSibilingsHeight)
                            );
                    }
                    else
                    {
                        // When the region fits, its height is only raised to the 20-unit minimum.
                        if (reg.Bounds.Height < 20)
                        {
                            reg.SetBoundsWithoutAnyEffects(
                                DrawingUtils.ChangeHeight(reg.Bounds, 20)
                                );
                        }
                    }
                    reg.InvalidateLayout();
                    // The cursor advances by the final height, so the next sibling starts exactly
                    // at this one's bottom.
                    currentY += reg.Bounds.Height;
                }
            }

            // The bottom region is stretched to the container's bottom so the stack fills the
            // container completely.
            IConcreteNestedRegion last = sibilings.LastOrDefault();
            if (last != null)
            {
                last.SetBoundsWithoutAnyEffects(
                    DrawingUtils.ChangeHeight(
                        last.Bounds,
                        parentRect.Bottom - last.Bounds.Y));
            }

            // Nested items are relocated only after every sibling has its final bounds.
            for (int i = 0; i < sibilings.Count; i++)
            {
                IConcreteDiagramElement sibiling = sibilings[i];
                sibiling.UpdateNestedItemsLocation();
            }

            RefreshLayout();
        }

        /// <summary>
        /// Sorting by Y defines the previous/next order used by the layout and navigation methods.
        /// Without a container the result is an empty list.
        /// </summary>
        public List<IConcreteNestedRegion> GetSiblingRegions()
        {
            if (IsSupportedContainer)
            {
                return Container.NestedElements
                    .Where(x => x is IConcreteNestedRegion)
                    .Select(x => (IConcreteNestedRegion)x)
                    .OrderBy(x => x.Bounds.Y)
                    .ToList();
            }
            return new List<IConcreteNestedRegion>();
        }

        public IConcreteNestedRegion GetPreviousRegion()
        {
            var sibilings = GetSiblingRegions();

            if (sibilings.Count == 0)
            {
                return null;
            }

            int currentIndex = sibilings.IndexOf(this);

            // A negative index (not found) and index 0 (top region) both give null.
            if (currentIndex < 1)
            {
                return null;
            }

            return sibilings[currentIndex - 1];
        }

        public IConcreteNestedRegion GetNextRegion()
        {
            var sibilings = GetSiblingRegions();

            if (sibilings.Count == 0)
            {
                return null;
            }

            int currentIndex = sibilings.IndexOf(this);

            if (currentIndex == -1)
            {
                return null;
            }

            // A count below index + 2 means this region is the last one, so it has no next region.
            if (sibilings.Count < currentIndex + 2)
            {
                return null;
            }

            return sibilings[currentIndex + 1];
        }

        /// <summary>
        /// Assigns the bounds field directly, which the sibling layout uses to resize regions
        /// without going through the Bounds property.
        /// </summary>
        public void SetBoundsWithoutAnyEffects(RectangleF bounds)
        {
            this.bounds = bounds;
        }
    }
}
