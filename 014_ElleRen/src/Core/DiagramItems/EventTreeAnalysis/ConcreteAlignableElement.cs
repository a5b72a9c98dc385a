/*
 * Keeps every alignable element of the parent diagram on one row. After any bounds change, the
 * other elements are moved to this element's Y. After a user resize or move, their heights are
 * stretched to follow this element's bottom edge. The IsBeingAligned flag is set on all related
 * elements before any is moved and cleared afterwards. If moving another element leads back into
 * that element's AlignTable, the call returns at once instead of realigning again. "Related" means
 * every IConcreteAlignableElement in ParentDiagram, this element included.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.DiagramItems.Common;
using System.Drawing.Drawing2D;
using ElleRen.Core.Exceptions;
using ElleRen.Core.DiagramItems.Concrete;
using System.Xml.Linq;
using ElleRen.Core.Projecting.Settings;
using System.Linq;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.ProjectXml;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
    [Serializable()]
    public abstract class ConcreteAlignableElement<T> : ConcreteEntity<T>, IConcreteAlignableElement
        where T : class, IModelElement
    {
        protected RectangleF boxBounds;


        /// <summary>
        /// True only while an AlignTable pass is moving the related elements; other elements'
        /// AlignTable calls check it to avoid recursion.
        /// </summary>
        private bool isBeingAligned = false;
        public bool IsBeingAligned { get => isBeingAligned; set => isBeingAligned = value; }

        /// <summary>
        /// Height of the header strip at the top of the element; subclasses use it to build
        /// boxBounds and the nesting area.
        /// </summary>
        protected float boxHeight = 50;

        public ConcreteAlignableElement(T item) : base(item)
        {
        }

        public ConcreteAlignableElement(T item, RectangleF bounds) : base(item, bounds)
        {
        }

        protected ConcreteAlignableElement() : base()
        {
        }

        /// <summary>
        /// Moves every related element except this one to this element's Y, keeping each one's X.
        /// </summary>
        protected void AlignTable()
        {
            // Already inside an alignment pass, started by this or another element, so do nothing.
            if (IsBeingAligned)
                return;

            // Without a diagram there are no related elements to align.
            if (ParentDiagram == null)
                return;


            var alignedElements = GetAllRelatedElements();
            // Flags go up on all elements before any move, so a move that calls back into
            // AlignTable on any of them stops at the first check.
            foreach (IConcreteAlignableElement ele in alignedElements)
            {
                ele.IsBeingAligned = true;
            }

            // Captured once, so every element gets the same target even if moves change things
            // along the way.
            float baseY = Y;
            foreach (IConcreteAlignableElement concreteEvent in alignedElements)
            {
                if (concreteEvent != this)
                    concreteEvent.Location = new PointF(concreteEvent.Location.X, baseY);
            }

            foreach (IConcreteAlignableElement ele in alignedElements)
            {
                ele.IsBeingAligned = false;
            }
        }

        public override void OnBoundsChanged(RectangleF previousBounds)
        {
            base.OnBoundsChanged(previousBounds);
            // Runs after the base has handled the change, so Y already holds the new position.
            AlignTable();
        }

        protected override ItemGrip DoInternalGripAction(ItemGrip grip, PointF startLocation, PointF endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            ItemGrip res = base.DoInternalGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);

            // Only user grip actions and moves resize the others; plain bounds changes only
            // realign Y.
            SynchronizeHeightForAllRelatedElements();

            return res;
        }

        protected override void UserMove(PointF startLocation, PointF endLocation, RectangleF savedBounds, RectangleF savedCoreBounds, GridSettings gridSettings, ChangeBoundsSettings settings)
        {
            base.UserMove(startLocation, endLocation, savedBounds, savedCoreBounds, gridSettings, settings);
            SynchronizeHeightForAllRelatedElements();
        }

        private void SynchronizeHeightForAllRelatedElements()
        {
            // Example: this Bottom = 200 and another element has Y = 50 and Bottom = 180, so its
            // height becomes 200 - 50 + 10 = 160. This element itself has Bottom equal to baseY
            // and is skipped.
            float baseY = Bottom;
            foreach (IConcreteAlignableElement b in GetAllRelatedElements())
            {
                RectangleF b_bounds = b.Bounds;
                if (b_bounds.Bottom != baseY)
                    b.Size = new SizeF(b.Size.Width, baseY - b_bounds.Y + 10.0f);
            }
        }

        /// <summary>
        /// Needs ParentDiagram to be set. Elements come in the diagram's AllElements order, and the
        /// list includes this element.
        /// </summary>
        public List<IConcreteAlignableElement> GetAllRelatedElements()
        {
            return ParentDiagram.AllElements.OfType<IConcreteAlignableElement>().ToList();
        }
    }
}
