/*
 * Draws a precedence link as a line with a filled triangle at its target end and the name text. A
 * mid-line marker is chosen by the model's constrained-precedence kind. The marker is placed along
 * the line's local direction at its middle, and it is skipped for zero-length lines.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Idef3;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using ElleRen.Core.Persistence;
using ElleRen.Core.DiagramItems.Common;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class ConcreteIdef3PrecedenceLink : ConcreteRelation<Idef3PrecedenceLink>
    {
        protected ConcreteIdef3PrecedenceLink()
            : base()
        {
        }

        public ConcreteIdef3PrecedenceLink(Idef3PrecedenceLink modelElement)
            : base(modelElement)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemStyle = param.GetStyle(Style);

            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);

            // The end triangle is drawn before the marker and name, so both appear over it.
            RelationshipCaps.DrawFilledTriangle(drawer, param, itemStyle, GetEndLine(), 0f, 1f, 18);

            DrawMarker(drawer, param, itemStyle);
            DrawName(drawer, param);
        }

        private void DrawMarker(DiagramDrawer drawer, DrawingParameters param, ItemStyle style)
        {
            // The start-to-end vector is used only to detect degenerate lines. The marker's
            // direction comes from points along the path.
            Idef3ConstrainedPrecedenceKind kind = ModelElement.Kind;

            // Get the direction vector from start to end
            PointF start = StartPoint;
            PointF end = EndPoint;
            PointF direction = new PointF(end.X - start.X, end.Y - start.Y);

            // A length below 0.001 means the start and end coincide, and in that case no marker is
            // drawn.
            double length = Math.Sqrt(direction.X * direction.X + direction.Y * direction.Y);

            // Skip degenerate lines
            if (length < 0.001) return;

            // The points at 0.45 and 0.55 give the direction at the middle. left and right lie 10
            // units on either side of the centre.
            Point centerPos = GetPointOnBorder(0.5);
            Point point1 = GetPointOnBorder(0.45);
            Point point2 = GetPointOnBorder(0.55);
            PointF left = DrawingUtils.MoveFromPoint(centerPos, new Line(point1, point2).GetAngle(), -10.0);
            PointF right = DrawingUtils.MoveFromPoint(centerPos, new Line(point1, point2).GetAngle(), 10.0);

            // DirectionConstrained points the triangle from left to right, and ReverseConstrained
            // swaps the segment to point it back. BothConstrained draws a diamond and
            // GeneralConstrained a square. Any other kind draws no marker.
            switch (kind)
            {
                case Idef3ConstrainedPrecedenceKind.DirectionConstrained:
                    RelationshipCaps.DrawFilledTriangle(drawer, param, style, new Line(left, right), 0.0f, 0.5f, 45);
                    break;
                case Idef3ConstrainedPrecedenceKind.ReverseConstrained:
                    RelationshipCaps.DrawFilledTriangle(drawer, param, style, new Line(right, left), 0.0f, 0.5f, 45);
                    break;
                case Idef3ConstrainedPrecedenceKind.BothConstrained:
                    RelationshipCaps.DrawFilledDiamond(drawer, param, style, new Line(left, right), 0.0f, 1f, 45);
                    break;
                case Idef3ConstrainedPrecedenceKind.GeneralConstrained:
                    RelationshipCaps.DrawSquare(drawer, param, style, new Line(left, right), 0.0f, 1f);
                    break;
            }
        }

        /// <summary>
        /// An empty string means this link shows no relation text.
        /// </summary>
        public override string GetRelationText()
        {
            return "";
        }
    }
}
