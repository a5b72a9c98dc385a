/*
 * Models the socket end of a required interface: a square element that draws a half-circle and can
 * be bound to a ConcreteUmlInterface. The binding can be set directly through ConnectedInterface
 * or ConnectWith, which keep the interface's own registration in step. On load, LoadItemDetails
 * only stores the interface's Iid. BindToEntities must run later to resolve that Iid against the
 * diagram. Drawing, border points and hit testing all use the same centred circle taken from the
 * bounds.
 */
using GarreTix.Common.Geometry;
using System;
using System.Drawing;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;
using System.Linq;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlRequiredInterfaceEnd : ConcreteLabeledElement<UmlRequiredInterfaceEnd>, IBindableFromDiagram
    {
        private string connectedInterfaceRef;

        private ConcreteUmlInterface connectedInterface;
        public ConcreteUmlInterface ConnectedInterface
        {
            get { return connectedInterface; }
            set
            {
                // Assigning the current value does nothing, so the interface is never registered
                // twice.
                if (connectedInterface == value) return;
                ConcreteUmlInterface oldInterface = connectedInterface;
                // The field is updated before the old interface is told to disconnect and the new
                // one to connect.
                connectedInterface = value;
                if (oldInterface != null)
                {
                    oldInterface.DisconnectRequiredInterface(this);
                }
                if (value != null)
                {
                    value.ConnectRequiredInterface(this);
                }

            }
        }


        protected ConcreteUmlRequiredInterfaceEnd() { }
        public ConcreteUmlRequiredInterfaceEnd(UmlRequiredInterfaceEnd umlInterface) : base(umlInterface) { }
        public ConcreteUmlRequiredInterfaceEnd(UmlRequiredInterfaceEnd umlInterface, RectangleF bounds) : base(umlInterface, bounds) { }

        public override RectangleF GetDefaultBounds()
        {
            // New ends start as a 25 by 25 square.
            return new RectangleF(0, 0, 25, 25);
        }

        public override void ApplyBoundsConstraints()
        {
            base.ApplyBoundsConstraints();
            // The larger side wins: bounds of 30x20 become 30x30.
            bounds.Width = Math.Max(bounds.Width, bounds.Height);
            bounds.Height = bounds.Width;
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            // Layout is recalculated when it has been invalidated or when the layout hash no
            // longer matches the cached one.
            if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
            {
                CalculateLayout(drawer);
            }

            RectangleF boundsInstead = GetInterfaceCircleBounds();

            // A circle with zero width or height is skipped, but the name, stereotypes and tagged
            // values are still drawn.
            if (boundsInstead.Width > 0 && boundsInstead.Height > 0)
            {
                if (param.IsSelected)
                {
                    drawer.DrawEllipse(drawer.SelectionPen, boundsInstead);
                }
                if (param.IsHover)
                {
                    drawer.DrawEllipse(drawer.HoverPen, boundsInstead);
                }

                float arrowDirection = 0;
                // The socket faces the last segment of the first attached connector. With no
                // connector, the arc is drawn at angle 0.
                var requiredInterface = (ConcreteUmlRequiredInterfaceConnector)Relationships.FirstOrDefault(x => x is ConcreteUmlRequiredInterfaceConnector);
                if (requiredInterface != null)
                {
                    Line lastLine = new Line(requiredInterface.ControlPoints[requiredInterface.ControlPoints.Count - 2], requiredInterface.ControlPoints[requiredInterface.ControlPoints.Count - 1]);
                    arrowDirection = 180 - (float)lastLine.GetAngle();
                }

                drawer.DrawArc(Style, boundsInstead, arrowDirection, 180);
            }

            DrawName(drawer, param);

            DrawStereotypes(drawer, param);
            DrawTaggedValues(drawer, param);
        }

        public RectangleF GetInterfaceCircleBounds()
        {
            // The circle is the largest square centred in the bounds. For bounds (10,10,40,20),
            // the diameter is 20 and the circle is (20,10,20,20).
            float diameter = Math.Min(bounds.Width, bounds.Height);
            RectangleF boundsInstead = new RectangleF(bounds.X + (bounds.Width - diameter) / 2, bounds.Y + (bounds.Height - diameter) / 2, diameter, diameter);
            return boundsInstead;
        }

        public override void SaveDetails(SimXmlWriter sxw)
        {
            sxw.Writer.WriteStartElement("required-interface");
            if (ConnectedInterface != null)
            {
                // The interface-ref attribute is written only while bound. An unbound end saves an
                // empty required-interface element.
                sxw.Writer.WriteAttributeString("interface-ref", ConnectedInterface.Iid);
            }
            sxw.Writer.WriteEndElement();
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, System.Xml.Linq.XElement elem)
        {
        }

        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
            var itemRequiredInterface = elem.Element("required-interface");
            if (itemRequiredInterface != null && itemRequiredInterface.Attribute("interface-ref") != null)
            {
                // Only the Iid is kept here. BindToEntities resolves it once all diagram items
                // exist.
                connectedInterfaceRef = SimXmlReader.GetValue(itemRequiredInterface.Attribute("interface-ref"));
            }
        }

        public override Point GetPointOnBorder(double perimeterPosition)
        {
            if (LayoutInvalidated)
            {
                // Layout may be needed before any drawing has happened, so a temporary drawer is
                // created to compute it.
                CalculateLayout(new DiagramDrawer(false, 96));
            }
            RectangleF boundsInstead = GetInterfaceCircleBounds();
            PointF center = DrawingUtils.GetCenterOfRectangle(boundsInstead);
            float angle = GetAngleFromPerimeterPosition(perimeterPosition);
            // The point lies on the circle's radius at the perimeter angle and is rounded to whole
            // pixels.
            return Point.Round(DrawingUtils.GetPointOnCircle(center, boundsInstead.Width / 2, angle));
        }

        protected override void OnNestedItemAdded(IConcreteDiagramElement item)
        {
            base.OnNestedItemAdded(item);
        }

        public override void OnBoundsChanged(RectangleF previousBounds)
        {
            base.OnBoundsChanged(previousBounds);
        }

        public override bool CanBeConnectedWith(IConcreteDiagramElement item)
        {
            // Any interface is accepted here. Other element types fall back to the base rules.
            if (item is ConcreteUmlInterface)
            {
                return true;
            }
            return base.CanBeConnectedWith(item);
        }

        public override bool ConnectWith(IConcreteDiagramElement item)
        {
            if (item == null)
            {
                // Passing null unbinds the end and returns false.
                ConnectedInterface = null;
                return false;
            }
            else if(item is ConcreteUmlInterface)
            {
                ConnectedInterface = (ConcreteUmlInterface)item;
                if (ConnectedInterface != null)
                {
                    // Binding resizes this end to the interface's bounds inflated by 8, so the
                    // socket encloses the interface.
                    Bounds = DrawingUtils.InflateRectangle(ConnectedInterface.Bounds, 8);
                }
                return true;
            }
            else
            {
                return base.ConnectWith(item);
            }
        }

        public override bool IsConnected()
        {
            return ConnectedInterface != null;
        }

        public bool BindToEntities(Diagram diagram)
        {
            // With no stored reference there is nothing to resolve, and binding succeeds.
            if (!String.IsNullOrWhiteSpace(connectedInterfaceRef))
            {
                var sharedElement = diagram.GetItemByIid(connectedInterfaceRef);
                if (sharedElement == null)
                {
                    // The referenced item is not in the diagram, so false is returned and the
                    // reference is kept.
                    return false;
                }
                else
                { 
                    // Once the item is found, the reference is cleared even if the item is not an
                    // interface. In that case nothing is bound.
                    connectedInterfaceRef = null;
                    if(sharedElement is ConcreteUmlInterface)
                    {
                        // This writes the field directly, so ConnectRequiredInterface is not
                        // called on the interface here.
                        connectedInterface = (ConcreteUmlInterface)sharedElement;
                    }
                }
            }
            return true;
        }

        public override bool ContainsPoint(Point point, bool ignoreLabels)
        {
            var borders = new System.Drawing.Drawing2D.GraphicsPath();
            var interfacebounds = GetInterfaceCircleBounds();
            interfacebounds.Inflate(6, 6);
            borders.AddEllipse(interfacebounds);
            // Points inside the circle inflated by 6 on each side count as misses. Hits register
            // on the rest of the bounds or through the base check.
            if (borders.IsVisible(point)) return false;

            if (bounds.Contains(point)) return true;
            return base.ContainsPoint(point, ignoreLabels);
        }
    }
}
