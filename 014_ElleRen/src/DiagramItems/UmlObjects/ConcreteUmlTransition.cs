/*
 * Draws a UML state transition as a polyline ending in an open arrowhead, labelled with its guard
 * and action text. The label is built from precondition, operation and postcondition. For a
 * straight relation, the label is rotated to follow the line and shifted off it by one line
 * height. Otherwise, it is centred horizontally just below the midpoint of the polyline. Nothing
 * extra is loaded.
 */
using System;
using System.Drawing;
using System.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.UmlObjects
{
    [Serializable]
    public class ConcreteUmlTransition : ConcreteRelation
    {
        protected ConcreteUmlTransition()
            : base() {

        }

        public ConcreteUmlTransition(UmlTransition item)
            : base(item) {

        }

        public override void Draw(DiagramDrawer drawer, DrawingParameters param) {
            // The selection and hover lines are drawn first, so the arrow and the line itself lie
            // on top of them.
            if (param.IsSelected) {
                drawer.DrawLines(drawer.SelectionPen, LinePoints);
            }

            if (param.IsHover) {
                drawer.DrawLines(drawer.HoverPen, LinePoints);
            }

            // The arrowhead uses the last segment, so the polyline needs at least two points.
            PointF lastPoint = LinePoints.Last();
            Line arrowLine = new Line(lastPoint, LinePoints[LinePoints.Count - 2]);
            PointF arrowPoint1 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, -25);
            PointF arrowPoint2 = DrawingUtils.MoveAndRotatePoint(arrowLine, 20, 25);
            drawer.DrawLine(this.Style.BorderPen, lastPoint, arrowPoint1);
            drawer.DrawLine(this.Style.BorderPen, lastPoint, arrowPoint2);

            drawer.DrawLines(this.Style.BorderPen, LinePoints);

            DrawTransitionText(drawer, param);
        }

        private void DrawTransitionText(DiagramDrawer drawer, DrawingParameters param) {
            UmlTransition transition = (UmlTransition)this.DiagramItem;

            // Trace: a pre "x>0", op "run" and no post give "[x>0] run/"; only a post "done" gives
            // "[done] " with no slash, because the slash is added only when earlier parts produced
            // text.
            string textToDraw = "";
            if (!string.IsNullOrEmpty(transition.PreCondition)) {
                textToDraw += "[" + transition.PreCondition + "] ";
            }
            if (!string.IsNullOrEmpty(transition.Operation)) {
                textToDraw += transition.Operation;
            }
            if (!string.IsNullOrEmpty(textToDraw)) {
                textToDraw += "/";
            }
            if (!string.IsNullOrEmpty(transition.PostCondition)) {
                textToDraw += "[" + transition.PostCondition + "] ";
            }

            // The label is shifted from the line by the height of one line of stereotype-font
            // text, and the shift's sign is flipped when the line's angle is negative.
            if (this.RelationStyle == RelationStyle.Straight) {
                Line line = new Line(this.StartPoint, this.EndPoint);

                float angle = (float)line.GetAngle();

                int transitionTopMargin = 0;
                SizeF size = drawer.Graphics.MeasureString("A", Style.StereotypeFont);
                transitionTopMargin = (int)size.Height;
                if (angle < 0)
                    transitionTopMargin = -transitionTopMargin;

                line.Translate(transitionTopMargin);
                drawer.DrawRotatedText(textToDraw, Point.Round(line.GetMiddle()), angle, new StringFormat()
                    {
                        Alignment = StringAlignment.Center
                    }, this.Style);
            }
            else {
                PointF lineCenter = DrawingUtils.GetCenterOfPolyline(this.LinePoints);

                // The 5000-wide, 20-high box is centred on the polyline's midpoint in x and starts
                // at its y, so centred text hangs just below the midpoint without wrapping.
                int middleRectW = 5000;
                drawer.DrawString(textToDraw, this.Style.TextFont, this.Style.TextBrush, new RectangleF(lineCenter.X - middleRectW / 2, lineCenter.Y, middleRectW, 20), new StringFormat()
                {
                    Alignment = StringAlignment.Center
                });
            }
        }

        protected override void SetDetailsFromXElement(System.Xml.Linq.XElement elem) {
        }
    }
}
