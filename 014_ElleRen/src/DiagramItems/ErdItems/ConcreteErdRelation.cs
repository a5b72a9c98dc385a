/*
 * Draws an entity-relationship relation as a line or a curve through its points, with selection
 * and hover outlines first, then the border line, then a multiplicity mark at each end. The marks
 * depend on the model element's start and end multiplicity strings; DrawLineEnd places them by
 * moving and rotating points relative to the last segment at each end. Loading reads no extra
 * details.
 */
using System;
using System.Linq;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using System.Drawing;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.Erd
{
    [Serializable]
    public class ConcreteErdRelation : ConcreteRelation<ErdRelation>
    {
        #region constructors

        protected ConcreteErdRelation() { }

        public ConcreteErdRelation(ErdRelation item) : base(item) { }
        
        #endregion

        #region draw

        public override void Draw(DiagramDrawer drawer, DrawingParameters param)
        {
            // Selection and hover outlines are drawn before the border so the border lies on top
            // of them; both can appear at once.
            if (param.IsSelected)
            {
                if (LineStyle == LineStyle.Curve)
                {
                    drawer.DrawCurve(
                    drawer.SelectionPen, AllPoints);
                }
                else
                {
                    drawer.DrawLines(
                    drawer.SelectionPen, AllPoints);
                }
            }
            if (param.IsHover)
            {
                if (LineStyle == LineStyle.Curve)
                {
                    drawer.DrawCurve(
                        drawer.HoverPen, AllPoints);
                }
                else
                {
                    drawer.DrawLines(
                        drawer.HoverPen, AllPoints);
                }
            }
            // Each end segment runs from the end point to its neighbour, so marks are measured
            // from the tip inward; fewer than two points make this indexing throw.
            var endLine = new Line(AllPoints.Last(), AllPoints[AllPoints.Count-2]);
            var startLine = new Line(AllPoints[0], AllPoints[1]);
            if (LineStyle == LineStyle.Curve)
            {
                drawer.DrawCurve(Style.BorderPen, AllPoints);
            }
            else
            {
                drawer.DrawLines(Style.BorderPen, AllPoints);
            }
            // End marks come after the line so their filled circles cover it.
            DrawLineEnd(drawer, ModelElement.EndMultiplicity, endLine);
            DrawLineEnd(drawer, ModelElement.StartMultiplicity, startLine);
        }

        /// <summary>
        /// Draws the mark for one multiplicity string relative to the given line; any string other
        /// than the five cases draws nothing. The point 28 along the line is used only as the
        /// circle center in the "0..1" and "0..*" cases.
        /// </summary>
        private void DrawLineEnd(DiagramDrawer drawer, string multiplicity, Line line)
        {
            PointF point = DrawingUtils.MoveAndRotatePoint(line, 28, 0);
            switch (multiplicity)
            {
                // Joins the two points 12 away at -45 and 45, making a bar across the line.
                case "1":
                    var onePoint1 = DrawingUtils.MoveAndRotatePoint(line, 12,-45);
                    var onePoint2 = DrawingUtils.MoveAndRotatePoint(line, 12,45);
                    drawer.DrawLine(Style.BorderPen, onePoint1, onePoint2);
                    break;
                // The same bar as "1", plus a circle of radius argument 8 at 28 along the line,
                // filled with the background colors so the line does not show through it.
                case "0..1":
                     var point1 = DrawingUtils.MoveAndRotatePoint(line, 12,-45);
                    var point2 = DrawingUtils.MoveAndRotatePoint(line, 12,45);
                    drawer.DrawLine(Style.BorderPen, point1, point2);
                    drawer.FillCircle(Style.BackgroundColor,Style.BackgroundColor2, point, 8);
                    drawer.DrawCircle(Style.BorderPen, point, 8);
                    break;
                // A crow's foot: lines from points 10 to each side to a common point 20 along the
                // line.
                case "*":
                    var zeroPoint = DrawingUtils.MoveAndRotatePoint(line, 10,-90);
                    var zeroPoint2 = DrawingUtils.MoveAndRotatePoint(line, 10,90);
                    var zeroPointEnd = DrawingUtils.MoveAndRotatePoint(line, 20,0);
                    drawer.DrawLine(Style.BorderPen, zeroPoint, zeroPointEnd);
                    drawer.DrawLine(Style.BorderPen, zeroPoint2, zeroPointEnd);
                    break;
                // The crow's foot of "*" plus the filled circle used by "0..1".
                case "0..*":
                    var zeroPoint3 = DrawingUtils.MoveAndRotatePoint(line, 10,-90);
                    var zeroPoint4 = DrawingUtils.MoveAndRotatePoint(line, 10,90);
                     var zeroPointEnd2 = DrawingUtils.MoveAndRotatePoint(line, 20,0);
                    drawer.DrawLine(Style.BorderPen, zeroPoint3, zeroPointEnd2);
                    drawer.DrawLine(Style.BorderPen, zeroPoint4, zeroPointEnd2);
                    drawer.FillCircle(Style.BackgroundColor,Style.BackgroundColor2, point, 8);
                    drawer.DrawCircle(Style.BorderPen, point, 8);
                    break;
                case "1..*":
                    var zeroPoint5 = DrawingUtils.MoveAndRotatePoint(line, 10,-90);
                    var zeroPoint6 = DrawingUtils.MoveAndRotatePoint(line, 10,90);
                    var zeroPointEnd3 = DrawingUtils.MoveAndRotatePoint(line, 20,0);
                    drawer.DrawLine(Style.BorderPen, zeroPoint5, zeroPointEnd3);
                    drawer.DrawLine(Style.BorderPen, zeroPoint6, zeroPointEnd3);
                    // The bar is placed relative to a new line from the foot's tip toward
                    // line.EndPoint, so it crosses at that tip, 10 to each side.
                    var point3 = DrawingUtils.MoveAndRotatePoint(new Line(zeroPointEnd3, line.EndPoint), 10,-90);
                    var point4 = DrawingUtils.MoveAndRotatePoint(new Line(zeroPointEnd3, line.EndPoint), 10,90);
                    drawer.DrawLine(Style.BorderPen, point3, point4);
                    break;
            }
        }

        #endregion

        #region load/store

        /// <summary>
        /// Nothing is read here; the multiplicities are taken from ModelElement when drawing.
        /// </summary>
        public override void LoadItemDetails(SimXmlReader reader, XElement elem)
        {
        }

        #endregion
    }
}
