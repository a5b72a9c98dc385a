/*
 * Draws a required-interface relation that ends in a half-circle socket. When the target is a
 * ConcreteUmlInterface, the socket wraps that interface's circle. Otherwise the socket sits just
 * past the last control point. DrawElement moves EndPoint before it draws the line, so the line
 * stops at the socket. The relation needs at least two control points.
 */
using GarreTix.Common.Geometry;
using System;
using System.Xml.Linq;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Geometry;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.ProjectXml;
using System.Linq;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlRequiredInterface : ConcreteRelation
    {
        protected ConcreteUmlRequiredInterface() { }
        public ConcreteUmlRequiredInterface(UmlRequiredInterface item) : base(item) { }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            DrawSelection(drawer, param);

            // The last segment runs from the second-last control point to the final one. Both the
            // socket's orientation and the fallback placement come from this segment.
            Line lastLine = new Line(ControlPoints[ControlPoints.Count - 2], ControlPoints.Last());
            // The arc starts at this angle and sweeps 180 degrees. This turns the open side of the
            // half-circle toward the incoming line.
            float arrowDirection = 180 - (float)lastLine.GetAngle();
            RectangleF boundsInstead;
            if (ToItem is ConcreteUmlInterface)
            {
                // The socket's bounds are the interface's circle bounds inflated by 8, so the
                // socket surrounds the interface circle.
                boundsInstead = DrawingUtils.InflateRectangle(((ConcreteUmlInterface)ToItem).GetInterfaceCircleBounds(), 8);

                PointF center = DrawingUtils.GetCenterOfRectangle(boundsInstead);
                Line lastLine2 = new Line(ControlPoints[ControlPoints.Count - 2], center);

                // EndPoint is pulled back along the line toward the circle centre by half the
                // socket height, so it lands on the socket's edge. For example, if the centre is
                // 100 units from the second-last point and the socket is 40 high, EndPoint ends up
                // 80 units along the line.
                EndPoint = lastLine2.GetPointOfLineAbs((float)(lastLine2.GetLength() - boundsInstead.Height / 2));
            }
            else
            {
                // The bubble size scales with Style.CapSize. With CapSize 1, bubbleRadius is 12
                // and the square side d is 24.
                int bubbleRadius = (int)(12 * Style.CapSize);
                int d = (int)(2 * bubbleRadius);
                PointF p = lastLine.GetPointOfLineAbs((float)(lastLine.GetLength() + bubbleRadius));
                // If the point past the line end is not a finite number, the socket is centred on
                // EndPoint instead, so an invalid rectangle never reaches the drawer.
                if (float.IsNaN(p.X) || float.IsInfinity(p.X) || float.IsNaN(p.Y) || float.IsInfinity(p.Y))
                {
                    boundsInstead = new RectangleF(EndPoint.X - bubbleRadius, EndPoint.Y - bubbleRadius, d, d);
                }
                else
                {
                    boundsInstead = new RectangleF(p.X - bubbleRadius, p.Y - bubbleRadius, d, d);
                }
            }

            drawer.DrawArc(Style, boundsInstead, arrowDirection, 180);

            DrawRelationLine(drawer, param);

            DrawRelationshipTexts(drawer, param);
        }

        /// <summary>
        /// The empty string means no relation label is shown.
        /// </summary>
        public override string GetRelationText()
        {
            return "";
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
        {
        }
    }
}
