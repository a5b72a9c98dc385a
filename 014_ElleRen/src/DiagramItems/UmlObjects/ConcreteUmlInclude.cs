/*
 * Draws a UML include relation as a dashed line with an open two-stroke arrowhead at its end
 * point, followed by its texts with no prefix. Loading adds nothing to the base relation.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Drawing.Drawing2D;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.UmlObjects {
    [Serializable]
    public class ConcreteUmlInclude : ConcreteRelation<UmlInclude> {
        protected ConcreteUmlInclude()
            : base() {

        }

        public ConcreteUmlInclude(UmlInclude item)
            : base(item) {

        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            DrawSelection(drawer, param);

            // The pen lives only for this draw; its 5, 4 pattern is in multiples of the pen width.
            using (Pen dashPen = new Pen(this.Style.Border.BorderColor, this.Style.Border.BorderWidth)) {
                dashPen.DashStyle = DashStyle.Custom;
                dashPen.DashPattern = new float[] { 5f, 4f };
                DrawRelationLine(drawer, param, dashPen);
            }

            // The arrow's direction comes from the last segment, so the path needs two points or
            // more; both strokes start at EndPoint with an offset of 20 at -25 and 25.
            PointF lastPoint = AllPoints.Last();
            Line arrowLine = new Line(lastPoint, AllPoints[AllPoints.Count - 2]);
            PointF arrowPoint1 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, -25);
            PointF arrowPoint2 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, 25);
            drawer.DrawLine(this.Style.BorderPen, EndPoint, arrowPoint1);
            drawer.DrawLine(this.Style.BorderPen, EndPoint, arrowPoint2);

            DrawRelationshipTexts(drawer, param, "");
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
            //Nothing more to load
        }
    }
}
