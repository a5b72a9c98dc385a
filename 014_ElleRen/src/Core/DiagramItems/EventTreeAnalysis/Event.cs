/*
 * Event-tree event shapes for Event and InitialEvent, built on a generic base that adds only the
 * IConcreteEvent interface to alignable elements. Each shape is a tall container. The top
 * boxHeight strip, boxBounds, is the header box holding the name, and the area below it is where
 * nested items go. CalculateLayoutInternal rebuilds boxBounds from the current Bounds, and
 * DrawElement and the hit test then rely on it. The two concrete classes differ only in their
 * model type, and neither saves or loads any details of its own.
 */
using System;
using System.Drawing.Drawing2D;
using ElleRen.Core.DiagramRendering;
using System.Drawing;
using ElleRen.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Exceptions;
using System.Xml.Linq;
using ElleRen.Core.Diagramming;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml.Exceptions;
using ElleRen.Common.Text;

namespace ElleRen.Core.DiagramItems.EventTreeAnalysis
{
    [Serializable()]
    public abstract class ConcreteEvent<T> : ConcreteAlignableElement<T>, IConcreteEvent
        where T : class, IModelElement
    {
        public ConcreteEvent(T item) : base(item)
        {
        }

        public ConcreteEvent(T item, RectangleF bounds) : base(item, bounds)
        {
        }

        protected ConcreteEvent() : base()
        {
        }
    }

    [Serializable()]
    public class ConcreteEvent : ConcreteEvent<Event>
    {
        protected ConcreteEvent() : base()
        {
        }

        public ConcreteEvent(Event item) : base(item)
        {
        }

        public ConcreteEvent(Event item, RectangleF bounds) : base(item, bounds)
        {
        }

        /// <summary>
        /// With the default boxHeight of 50, this gives a 150x50 header and a 250-high nesting
        /// area.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(
                0, 0,
                150, 300);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            RectangleF r = Bounds;

            // Uses boxBounds from the last layout pass, so layout must run before drawing or the
            // box is empty.
            DrawRectangle(drawer, param, boxBounds);
            DrawName(drawer, param);
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            RectangleF r = Bounds;

            // The header spans the full width at the top of Bounds and is boxHeight tall.
            boxBounds = new RectangleF(r.X, r.Y, r.Width, boxHeight);

            return CalculateStandardCenterLayout(drawer, boxBounds);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {

        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        /// <summary>
        /// Example: Bounds (0, 0, 150, 300) gives (0, 50, 150, 250). The height drops below zero if
        /// Bounds is shorter than boxHeight.
        /// </summary>
        public override RectangleF GetContainerNestingArea()
        {
            RectangleF bounds = Bounds;
            return new RectangleF(
                bounds.X,
                bounds.Y + boxHeight,
                bounds.Width,
                bounds.Height - boxHeight);
        }

        protected override bool IsInContainerMainAreaInternal(PointF location)
        {
            // Any point outside the header box counts as main area at this level.
            return !boxBounds.Contains(location);
        }
    }

    [Serializable()]
    public class ConcreteInitialEvent : ConcreteEvent<InitialEvent>
    {
        protected ConcreteInitialEvent() : base()
        {

        }

        public ConcreteInitialEvent(InitialEvent item) : base(item)
        {
        }

        public ConcreteInitialEvent(InitialEvent item, RectangleF bounds) : base(item, bounds)
        {
        }

        /// <summary>
        /// Same size as ConcreteEvent, so both event kinds line up in one row.
        /// </summary>
        public override RectangleF GetDefaultBounds()
        {
            return new RectangleF(
                 0, 0,
                150, 300);
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            RectangleF r = Bounds;
            
            DrawRectangle(drawer, param, boxBounds);
            DrawName(drawer, param);
        }

        protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
        {
            RectangleF r = Bounds;

            // Same header layout as ConcreteEvent.
            boxBounds = new RectangleF(r.X, r.Y, r.Width, boxHeight);

            return CalculateStandardCenterLayout(drawer, boxBounds);
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        public override RectangleF GetContainerNestingArea()
        {
            // Same nesting area rule as ConcreteEvent: everything below the header strip.
            RectangleF bounds = Bounds;
            return new RectangleF(
                bounds.X,
                bounds.Y + boxHeight,
                bounds.Width,
                bounds.Height - boxHeight);
        }

        protected override bool IsInContainerMainAreaInternal(PointF location)
        {
            return !boxBounds.Contains(location);
        }
    }
}
