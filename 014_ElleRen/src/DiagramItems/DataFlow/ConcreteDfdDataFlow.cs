/*
 * Draws a data-flow connection as its routed line ending in a filled triangular arrowhead, then
 * its texts, and lets the name be edited in place on the diagram. GetFieldAtNormalized reports the
 * name area as a field called "Name", and SetField accepts only that same field name, so the two
 * strings must stay in step. Loading adds nothing to what the base relation reads.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.DataFlow {
    [Serializable]
    public class ConcreteDfdDataFlow : ConcreteRelation<DfdDataFlow> {
        protected ConcreteDfdDataFlow()
            : base() {

        }

        public ConcreteDfdDataFlow(DfdDataFlow item)
            : base(item) {

        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            DrawSelection(drawer, param);

            DrawRelationLine(drawer, param);

            // The arrowhead's tip is the last point of the path, and the line back to the
            // second-to-last point gives its direction, so the path needs at least two points; the
            // two other corners use an offset of 20 and the mirrored angles -18 and 18.
            PointF lastPoint = AllPoints.Last();
            Line arrowLine = new Line(lastPoint, AllPoints[AllPoints.Count - 2]);
            PointF arrowPoint1 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, -18);
            PointF arrowPoint2 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, 18);
            PointF[] poly = new PointF[] { lastPoint, arrowPoint1, arrowPoint2 };
            // The triangle is filled with the border colour and then outlined with the border pen,
            // so the head appears solid in the line's own colour.
            drawer.FillPolygon(new SolidBrush(this.Style.Border.BorderColor), poly);
            drawer.DrawPolygon(this.Style.BorderPen, poly);

            DrawRelationshipTexts(drawer, param, "");
        }

        public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem) {
            //NOTHING MORE TO LOAD
        }

        protected override DiagramNavigableField GetFieldAtNormalized(Point location) {
            if (NameBounds.Contains(location)) {
                return new DiagramNavigableField(this, null, "Name", this.Name, Rectangle.Round(NameBounds));
            }

            return null;
        }

        /// <summary>
        /// No dependent change memento is produced here; any field other than "Name" is refused
        /// with false and nothing is changed.
        /// </summary>
        public override bool SetField(DiagramNavigableField field, string newValue, out BasicMemento dependantChangeMemento) {     dependantChangeMemento = null;
            if (field.Name == "Name") {
                this.Name = newValue;
                return true;
            }

            return false;
        }
    }
}
