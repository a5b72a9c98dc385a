using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Projecting.UndoAndRedo;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.DataFlow {
    [Serializable]
    public class ConcreteDfdDataFlow : ConcreteRelation {
        protected ConcreteDfdDataFlow()
            : base() {

        }

        public ConcreteDfdDataFlow(DfdDataFlow item)
            : base(item) {

        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            DrawSelection(drawer, param);

            DrawRelationLine(drawer);

            // A filled triangular head with its tip at the last point and wings at -18 and 18,
            // narrower than the open arrows. This needs at least two line points.
            PointF lastPoint = LinePoints.Last();
            Line arrowLine = new Line(lastPoint, LinePoints[LinePoints.Count - 2]);
            PointF arrowPoint1 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, -18);
            PointF arrowPoint2 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, 18);
            PointF[] poly = new PointF[] { lastPoint, arrowPoint1, arrowPoint2 };
            drawer.FillPolygon(new SolidBrush(this.Style.BorderColor), poly);
            drawer.DrawPolygon(this.Style.BorderPen, poly);

            DrawRelationshipTexts(drawer, param, "");
        }

        protected override void SetDetailsFromXElement(XElement elem) {
            //NOTHING MORE TO LOAD
        }

        /// <summary>
        /// Only the name label is an editable field. A location anywhere else yields null.
        /// </summary>
        public override DiagramItemField GetFieldAt(Point location) {
            if (nameBounds.Contains(location)) {
                return new DiagramItemField(this, "Name", this.Name, Rectangle.Round(nameBounds));
            }

            return null;
        }

        /// <summary>
        /// Only "Name" is accepted. Any other field returns false and leaves the item unchanged.
        /// </summary>
        public override bool SetField(DiagramItemField field, string newValue) {
            if (field.Name == "Name") {
                this.Name = newValue;
                return true;
            }

            return false;
        }
    }
}
