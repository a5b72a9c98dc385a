/*
 * Draws a directed connecting line as a selection highlight, then the line itself, then one arrow.
 * If either end is a ConcreteIdef3RelationSymbol, the arrow sits at the middle of the line.
 * Otherwise it sits at the line's end.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramItems.Idef3;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleRen.Core.Persistence;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Idef3
{
    [Serializable]
    public class ConcreteIdef3DirectedConnectingLine : ConcreteRelation<Idef3DirectedConnectingLine>
    {
        protected ConcreteIdef3DirectedConnectingLine()
            : base()
        {
        }

        public ConcreteIdef3DirectedConnectingLine(Idef3DirectedConnectingLine item)
            : base(item)
        {
        }

        protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
        {
            var itemStyle = param.GetStyle(Style);

            DrawSelection(drawer, param);
            DrawRelationLine(drawer, param);

            // If either end is a relation symbol, the arrow goes mid-line; any other pair of ends
            // gets the arrow at the end.
            if (FromItem is ConcreteIdef3RelationSymbol || ToItem is ConcreteIdef3RelationSymbol)
            {
                // The points at 0.45 and 0.55 of the path give the line's local direction around
                // its middle. left and right are then 10 units on either side of the centre, along
                // that direction.
                Point centerPos = GetPointOnBorder(0.5);
                Point point1 = GetPointOnBorder(0.45);
                Point point2 = GetPointOnBorder(0.55);
                PointF left = DrawingUtils.MoveFromPoint(centerPos, new Line(point1, point2).GetAngle(), -10.0);
                PointF right = DrawingUtils.MoveFromPoint(centerPos, new Line(point1, point2).GetAngle(), 10.0);

                // The segment runs from right to left.
                RelationshipCaps.DrawArrow(drawer, param, itemStyle, new Line(right, left), 0.0f, 0.5f, 45);
            }
            else
            {
                Line line = GetEndLine();

                // GetEndLine gives the last segment, so the arrow is drawn at the target end.
                RelationshipCaps.DrawArrow(drawer, param, itemStyle, line, 0.0f, 1f, 18);
            }
        }

        /// <summary>
        /// An empty string means this line shows no relation text.
        /// </summary>
        public override string GetRelationText()
        {
            return "";
        }

    }
}
