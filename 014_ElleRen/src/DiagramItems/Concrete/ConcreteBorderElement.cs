/*
 * Item that stays on the border of its container, centred on the container's edge line. Whenever
 * its bounds, its container or the container's bounds change, SetCorrectPosition snaps it to the
 * nearest side and clamps it to the container's extent. With no container, or with an
 * ItemPlaceholder as container, it is left where it is.
 */
using System;
using ElleRen.Projecting;
using System.Drawing;
using ElleRen.Visualisation;

using ElleRen.Utils;

namespace ElleRen.DiagramItems.Concrete
{
    [Serializable()]
    internal abstract class ConcreteBorderElement : ConcreteEntity
    {
        #region Constructors
        protected ConcreteBorderElement()
        {
       
        }

        public ConcreteBorderElement(AbstractDiagramItem item)
            :base(item)
        {

        }

        public ConcreteBorderElement(AbstractDiagramItem item, RectangleF bounds)
            :base(item, bounds)
        {

        }
        #endregion

        #region Method

        protected override void OnBoundsChanged()
        {
            base.OnBoundsChanged();

            SetCorrectPosition();
        }

        /// <summary>
        /// Snaps the element to one container side. If its top lies between the container's top and
        /// the container's bottom minus half the element height, the left or right side is used;
        /// otherwise the top or bottom is used. Distances are measured from the element's left or
        /// top edge.
        /// </summary>
        private void SetCorrectPosition()
        {
            if (Container == null || Container is ItemPlaceholder)
                return;

            //closest side
            if (bounds.Y >= Container.Bounds.Top && bounds.Y < Container.Bounds.Bottom - bounds.Height / 2f)
            {
                //determine what side is more close
                float leftDistance = Math.Abs(bounds.Left - Container.Bounds.Left);
                float rightDistance = Math.Abs(bounds.Left - Container.Bounds.Right);

                // Example: container (0,0,100,100) and element 10×10 at (80,40) give a left
                // distance of 80 and a right distance of 20. X becomes 95, so the element
                // straddles the right edge.
                if (leftDistance < rightDistance)
                    bounds.X = Container.Bounds.Left - bounds.Width / 2f;
                else
                    bounds.X = Container.Bounds.Right - bounds.Width / 2f;
            }
            else
            {
                //determine what side is more close
                float topDistance = Math.Abs(bounds.Top - Container.Bounds.Top);
                float bottomDistance = Math.Abs(bounds.Top - Container.Bounds.Bottom);

                if (topDistance < bottomDistance)
                    bounds.Y = Container.Bounds.Top - bounds.Height / 2f;
                else
                    bounds.Y = Container.Bounds.Bottom - bounds.Height / 2f;
            }


            // limit the outside of container
            if (bounds.Left < Container.Bounds.Left - bounds.Width / 2f)
                bounds.X = Container.Bounds.Left - bounds.Width / 2f;

            // Together with the check above, these clamps keep the element's centre between the
            // container's edges on both axes.
            if (bounds.Left > Container.Bounds.Right - bounds.Width / 2f)
                bounds.X = Container.Bounds.Right - bounds.Width / 2f;

            if (bounds.Top < Container.Bounds.Top - bounds.Height / 2f)
                bounds.Y = Container.Bounds.Top - bounds.Height / 2f;

            if (bounds.Top > Container.Bounds.Bottom - bounds.Height / 2f)
                bounds.Y = Container.Bounds.Bottom - bounds.Height / 2f;
        }

        protected override void OnContainerChanged()
        {
            base.OnContainerChanged();
            SetCorrectPosition();
        }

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

        #endregion

    }
}
