/*
 * Draws the plain line of a required-interface connector and keeps its far end attached to the
 * target element. OnEndPointChanged snaps EndPoint onto the target's border. If the snapped point
 * is too far off, it moves the whole target along the line instead. GetFirmlyConnectedElementsTo
 * reports an unbound ConcreteUmlRequiredInterfaceEnd at the other end, so that end moves together
 * with this connector. GetSubstitute redirects end-point drags to moving the target, so the socket
 * and its line stay together.
 */
using GarreTix.Common.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlRequiredInterfaceConnector : ConcreteRelation
    {
        protected ConcreteUmlRequiredInterfaceConnector() { }
        public ConcreteUmlRequiredInterfaceConnector(UmlRequiredInterfaceConnector item) : base(item) { }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);

            Line lastLine = new Line(ControlPoints[ControlPoints.Count - 2], ControlPoints.Last());

            DrawRelationLine(drawer, param);

            DrawRelationshipTexts(drawer, param);
        }

        public override string GetRelationText()
        {
            return "";
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }

        protected override void OnEndPointChanged()
        {
            base.OnEndPointChanged();
           
            // Snapping happens only when a target exists. A free end point is left where it is.
            if (ToItem != null)
            {
                // The end point is turned into a position on the target's perimeter and then back
                // into a border point. This gives the nearest border point the target reports.
                double perimeterPosition = ToItem.GetPerimeterPosition(this.EndPoint);
                Point newEndPoint = ToItem.GetPointOnBorder(perimeterPosition);
                // A tolerance of 2 on either axis lets small rounding differences pass without
                // moving anything.
                if (Math.Abs(newEndPoint.X - EndPoint.X) > 2 || Math.Abs(newEndPoint.Y - EndPoint.Y) > 2)
                {
                    Line line = new Line(this.StartPoint, this.EndPoint);
                    double lineLength = line.GetLength();
                    // The target's new centre lies half its width beyond EndPoint, on the line
                    // from StartPoint through EndPoint. For example, with start (0,0), end (100,0)
                    // and width 25, the centre is (112.5,0) and the bounds begin at X 100, Y
                    // -12.5.
                    var lollipopEndPoint = line.GetPointOfLineAbs((float)(lineLength) + ToItem.Bounds.Width/2);
                    ToItem.Bounds = new RectangleF(lollipopEndPoint.X - ToItem.Bounds.Width/2, lollipopEndPoint.Y - ToItem.Bounds.Height / 2, ToItem.Bounds.Width, ToItem.Bounds.Height);

                    perimeterPosition = ToItem.GetPerimeterPosition(this.EndPoint);
                    // After the move, the border point is recomputed. It is written to the
                    // endPoint field, not the EndPoint property.
                    endPoint = ToItem.GetPointOnBorder(perimeterPosition);
                }
            }
        }

        public override List<FirmlyConnectedElementInfo> GetFirmlyConnectedElementsTo(IConcreteDiagramElement targetElement)
        {
            IConcreteDiagramElement anotherElement;
            PointF anotherElementConnectionPoint;
            // The element opposite targetElement is chosen, paired with the connection point this
            // code selects for it.
            if (FromItem == targetElement)
            {
                anotherElement = ToItem;
                anotherElementConnectionPoint = startPoint;
            }
            else
            {
                anotherElement = FromItem;
                anotherElementConnectionPoint = endPoint;
            }

            // Only an end that is not bound to an interface is reported. A bound end, and any
            // other element type, yields an empty list.
            if (anotherElement is ConcreteUmlRequiredInterfaceEnd)
            {
                ConcreteUmlRequiredInterfaceEnd requiredInterfaceEnd = (ConcreteUmlRequiredInterfaceEnd)anotherElement;
                if (requiredInterfaceEnd.ConnectedInterface == null)
                {
                    return new List<FirmlyConnectedElementInfo>() { new FirmlyConnectedElementInfo(requiredInterfaceEnd, anotherElementConnectionPoint) };
                }
                else
                {
                    //Using Interface
                    return new List<FirmlyConnectedElementInfo>();
                }
            }

            return new List<FirmlyConnectedElementInfo>();
        }

        public override IConcreteDiagramElement GetSubstitute(ItemGrip itemGrip, out ItemGrip substitutedGrip)
        {
            // Dragging the end-point grip becomes a MoveArea drag on ToItem, so the target moves
            // instead of the line end detaching.
            if (itemGrip.Type == GripType.EndPointMove)
            {
                substitutedGrip = ItemGrip.MoveArea;
                return ToItem;
            }
            else
            {
                return base.GetSubstitute(itemGrip, out substitutedGrip);
            }
        }
    }
}
