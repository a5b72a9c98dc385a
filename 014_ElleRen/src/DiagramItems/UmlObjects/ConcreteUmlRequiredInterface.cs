/*
 * Draws a UML required-interface relation: the relation line, ending in a half-circle socket. When
 * the target is a drawn interface, the socket wraps that interface's circle, and the line's end
 * point is pulled back to the socket's edge. Otherwise the socket sits just past the end of the
 * line. No details of its own are loaded from XML.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Drawing;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.DiagramItems.Concrete;
using System.Drawing.Drawing2D;
using ElleRen.Utils;

namespace ElleRen.DiagramItems.UmlObjects
{
    /// <summary>
    /// Concrete uml required interface instance.
    /// </summary>
    [Serializable]
    public class ConcreteUmlRequiredInterface : ConcreteRelation
    {
        protected ConcreteUmlRequiredInterface()
        {
        }

        public ConcreteUmlRequiredInterface(UmlRequiredInterface item)
            : base(item)
        {

        }          

        #region Overrides

        public override void Draw(DiagramDrawer drawer, Visualisation.DrawingParameters param)
        {
            DrawSelection(drawer, param);

            // The last segment runs from the second-to-last point to the last point, so LinePoints
            // needs at least two points. Its angle sets which way the half circle opens.
            Line line = new Line(this.LinePoints[this.LinePoints.Count - 2],
                this.LinePoints.Last());
            float angle = 180f - (float)line.GetAngle();


            RectangleF rect;
            if (this.ToItem is ConcreteUmlInterface)
            {
                ConcreteUmlInterface face = (ConcreteUmlInterface)ToItem;
                RectangleF circleBounds = face.GetInterfaceCircleBounds();
                // The socket is the interface circle grown by 8, so it wraps around the ball with
                // a gap.
                rect = circleBounds.InflateRectangle(8f);
                PointF center = rect.GetCenterOfRectangle();

                Line totem = new Line(this.LinePoints[this.LinePoints.Count - 2],
                    center);

                // The end point is moved along the line toward the circle's center and stops half
                // the socket's height short of it. The line then ends on the arc and does not
                // reach into the ball.
                this.EndPoint = totem.GetPointOfLineAbs((float)(totem.GetLength() - (rect.Height / 2f)));
            }
            else
            {
                // The center of the 24-by-24 socket is placed 12 past the end of the line. The
                // arc, with radius 12, then touches the line's end.
                PointF pt = line.GetPointOfLineAbs((float)(line.GetLength() + 12.0));

                // A zero-length last segment gives a point that is not a number or is infinite. In
                // that case the socket is centered on EndPoint instead.
                if (float.IsNaN(pt.X) || float.IsInfinity(pt.X) ||
                    float.IsNaN(pt.Y) || float.IsInfinity(pt.Y))
                {
                    var endPt = this.EndPoint;
                    rect = new RectangleF(endPt.X - 12, this.EndPoint.Y - 12, 24, 24);
                }
                else
                {
                    rect = new RectangleF(pt.X - 12, pt.Y - 12, 24, 24);
                }
            }

            // A sweep of 180 degrees draws half a circle, starting at the angle found from the
            // last segment.
            drawer.DrawArc(this.Style, rect, angle, 180f);

            // The line is drawn after EndPoint may have been moved above, so it stops at the
            // socket.
            this.DrawRelationLine(drawer);
            this.DrawRelationshipTexts(drawer, param, "");
        }

        protected override void SetDetailsFromXElement(XElement elem)
        {
        }

        #endregion
    }
}
