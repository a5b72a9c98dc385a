namespace ElleRen.Core.DiagramRendering
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using ElleRen.Core.CustomDiagramming;
    using ElleRen.Core.Projecting;
    using ElleRen.Core.Utils;
    using GarreTix.Common.Drawing;
    using GarreTix.Common.Geometry;

    #region Type Declarations

    /// <summary>
    /// A class with some functions to draw relationship-ending
    /// caps on a vector drawer.
    /// </summary>
    public static class RelationshipCaps
    {
        /// <summary>
        /// Draws the ownership dot.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        public static void DrawOwnershipDot(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, double offset)
        {
            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPoint = line.GetPointOfLineAbs((int)(5 * style.CapSize));

            // The radius is 5 * CapSize. The dot is centred that far from the start, so it touches
            // the end of the line.
            drawer.FillCircle(new SolidBrush(style.Border.BorderColor), eqPoint, 5 * style.CapSize);
        }

        /// <summary>
        /// Draws Cap of unnavigable relationship.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        public static void DrawUnnavigable(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, double offset)
        {
            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            // The two side points of the first stroke are 6 * CapSize off the line, at right
            // angles to it.
            PointF stPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, 90.0, (int)(6 * style.CapSize));
            PointF stPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -90.0, (int)(6 * style.CapSize));

            // The far end of the X lies 14 * CapSize along the line, so with CapSize 1 the X is 14
            // long and 12 wide.
            PointF eqPoint = line.GetPointOfLineAbs((float)(offset + (14 * style.CapSize)));
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, eqPoint, 90.0, (int)(6 * style.CapSize));
            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, eqPoint, -90.0, (int)(6 * style.CapSize));

            // The strokes run from opposite sides to opposite sides, so they cross in the middle
            // and form an X.
            drawer.DrawLine(style.Border.BorderPen, stPointTop, eqPointBottom);
            drawer.DrawLine(style.Border.BorderPen, stPointBottom, eqPointTop);
        }

        /// <summary>
        /// Draws Cap of navigable relationship.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        public static void DrawNavigable(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, double offset)
        {
            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            // The arms are 20 * CapSize long and sit at ±18 degrees from the line.
            PointF stPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -18, (int)(20 * style.CapSize));
            PointF stPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, 18, (int)(20 * style.CapSize));

            // Drawn as an open polyline through the tip, so only the two arms show.
            drawer.DrawLines(style.Border.BorderPen, new List<PointF> { stPointTop, stPoint, stPointBottom });
        }

        /// <summary>
        /// Draws Cap of composition end.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        public static void DrawCompositonEnd(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, double offset)
        {
            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPoint1 = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -18d, (int)(15 * style.CapSize));
            PointF eqPoint2 = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, 18d, (int)(15 * style.CapSize));
            // The far tip is 30 * CapSize from the origin, twice the 15-unit side length. The int
            // cast drops any fraction.
            PointF eqPoint3 = line.GetPointOfLineAbs((int)(offset + (30 * style.CapSize)));

            PointF[] polygon = new PointF[] { stPoint, eqPoint1, eqPoint3, eqPoint2 };

            // Uses the border color as the fill, so the diamond is solid and no outline is drawn.
            drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), polygon);
        }

        /// <summary>
        /// Draws Cap of aggregation end.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        public static void DrawAggregationEnd(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, double offset)
        {
            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPoint1 = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -18.0, (int)(15 * style.CapSize));
            PointF eqPoint2 = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, 18.0, (int)(15 * style.CapSize));
            PointF eqPoint3 = line.GetPointOfLineAbs((int)(offset + (30 * style.CapSize)));

            PointF[] polygon = new PointF[] { stPoint, eqPoint1, eqPoint3, eqPoint2 };

            // Fills with white before drawing the outline, so the line does not show through the
            // hollow diamond.
            drawer.FillPolygon(Brushes.White, polygon);
            drawer.DrawPolygon(style.Border.BorderPen, polygon);
        }

        /// <summary>
        /// Draws cap of custom size.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="cap">CapDefinition</param>
        /// <param name="offset">Offset</param>
        /// <returns>Returns width of cap</returns>
        public static float DrawRelationship(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, CapDefinition cap, float offset)
        {
            // Starts as the offset so that a cap type without a drawing still reports a width
            // equal to where it began.
            var width = offset;
            // Picks the shape by cap type and returns the distance along the line where the marker
            // ends, so the caller knows how far the cap reaches; Custom and any type not listed
            // draw nothing and return the incoming offset unchanged.
            switch( cap.Type )
            {
                case CapType.Arrow:
                    {
                        width = DrawArrow(drawer, param, style, line, offset, cap.Size, cap.ArrowAngle);
                        break;
                    }
                case CapType.Cross:
                    {
                        width = DrawCross(drawer, param, style, line, offset, cap.Size, cap.ArrowAngle);
                        break;
                    }
                case CapType.Diamond:
                    {
                        width = DrawDiamond(drawer, param, style, line, offset, cap.Size, cap.ArrowAngle);
                        break;
                    }
                case CapType.Dot:
                    {
                        width = DrawDot(drawer, param, style, line, offset, cap.Size);
                        break;
                    }
                case CapType.DoubleArrow:
                    {
                        width = DrawDoubleArrow(drawer, param, style, line, offset, cap.Size, cap.ArrowAngle);
                        break;
                    }
                case CapType.FilledDiamond:
                    {
                        width = DrawFilledDiamond(drawer, param, style, line, offset, cap.Size, cap.ArrowAngle);
                        break;
                    }
                case CapType.FilledTriangle:
                    {
                        width = DrawFilledTriangle(drawer, param, style, line, offset, cap.Size, cap.ArrowAngle);
                        break;
                    }
                case CapType.ReverseArrow:
                    {
                        width = DrawReverseArrow(drawer, param, style, line, offset, cap.Size, cap.ArrowAngle);
                        break;
                    }
                case CapType.Square:
                    {
                        width = DrawSquare(drawer, param, style, line, offset, cap.Size);
                        break;
                    }
                case CapType.Triangle:
                    {
                        width = DrawTriangle(drawer, param, style, line, offset, cap.Size, cap.ArrowAngle);
                        break;
                    }
                case CapType.Custom:
                    {
                        break;
                    }
            }
            return width;
        }

        /// <summary>
        /// Draws a reverse arrow
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns width</returns>
        public static float DrawReverseArrow(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1, int angle = 90)
        {
            // The tip sits capLength past the offset and the arms reach back toward the offset.
            // With CapSize 1, capSize 1 and angle 45, capLength is 20 and eqHeight is 20 / cos 45°
            // ≈ 28.28.
            var capLength = (int)(20 * style.CapSize * capSize);
            PointF stPoint = line.GetPointOfLineAbs((float)(offset + capLength));
            float eqHeight = (float)(capLength / Math.Cos(MathUtils.DegreeToRad(angle)));
            // A negative distance moves the arm points backward, which is what turns this arrow
            // around.
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -angle, -eqHeight);
            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, angle, -eqHeight);

            drawer.DrawLines(style.Border.BorderPen, new List<PointF> { eqPointTop, stPoint, eqPointBottom });

            // Reports the tip position, offset + capLength, which is the full length of the arrow.
            return offset + capLength;
        }

        /// <summary>
        /// Draws a diamond.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns width</returns>
        public static float DrawDiamond(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1, int angle = 18)
        {
            // Each side of the diamond is capLength long. With CapSize 1, capSize 1 and angle 18,
            // capLength is 15 and capWidth is 15 * cos 18° ≈ 14.27.
            var capLength = (int)(15 * style.CapSize * capSize);
            var capWidth = (float)(capLength * Math.Cos(MathUtils.DegreeToRad(angle)));

            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -angle, capLength);

            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, angle, capLength);
            // The far tip is two side projections from the start, ≈ 28.53 in the example. The int
            // cast drops the fraction for this point only.
            PointF eqPoint = line.GetPointOfLineAbs((int)(offset + (capWidth * 2)));

            PointF[] polygon = new PointF[] { stPoint, eqPointTop, eqPoint, eqPointBottom };

            // Fills with the item's background before drawing the outline, so the line behind is
            // hidden and the border stays on top.
            drawer.FillPolygon(new SolidBrush(style.Background.BackgroundColor), polygon);
            drawer.DrawPolygon(style.Border.BorderPen, polygon);

            // Returns the unrounded far tip position, so the reported reach can differ from the
            // drawn tip by less than one unit.
            return offset + (capWidth * 2);
        }

        /// <summary>
        /// Draws a filled diamond.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns width</returns>
        public static float DrawFilledDiamond(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1, int angle = 18)
        {
            var capLength = (int)(15 * style.CapSize * capSize);
            var capWidth = (float)(capLength * Math.Cos(MathUtils.DegreeToRad(angle)));

            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -angle, capLength);

            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, angle, capLength);
            PointF eqPoint = line.GetPointOfLineAbs((int)(offset + (capWidth * 2)));

            PointF[] polygon = new PointF[] { stPoint, eqPointTop, eqPoint, eqPointBottom };

            // Uses the border color for the fill and draws no outline, so the solid shape matches
            // the line color.
            drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), polygon);

            return offset + (capWidth * 2);
        }

        /// <summary>
        /// Draws a triangle.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns width</returns>
        public static float DrawTriangle(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1, int angle = 18)
        {
            // The triangle arms are capLength long. With CapSize 1, capSize 1 and angle 18,
            // capLength is 20 and the base lies 20 * cos 18° ≈ 19.02 along the line.
            var capLength = (int)(20 * style.CapSize * capSize);
            var capWidth = (float)(capLength * Math.Cos(MathUtils.DegreeToRad(angle)));

            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -angle, capLength);
            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, angle, capLength);

            // Three points form the closed shape: the tip at the offset and the two arm ends. The
            // base is closed by the polygon itself.
            PointF[] polygon = new PointF[] { stPoint, eqPointTop, eqPointBottom };

            drawer.FillPolygon(new SolidBrush(style.Background.BackgroundColor), polygon);
            drawer.DrawPolygon(style.Border.BorderPen, polygon);

            // Returns where the base lies, not where the arm ends, because the base is where the
            // line should resume.
            return offset + capWidth;
        }

        /// <summary>
        /// Draws a filled triangle.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns width</returns>
        public static float DrawFilledTriangle(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1, int angle = 18)
        {
            var capLength = (int)(20 * style.CapSize * capSize);
            var capWidth = (float)(capLength * Math.Cos(MathUtils.DegreeToRad(angle)));

            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -angle, capLength);
            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, angle, capLength);

            PointF[] polygon = new PointF[] { stPoint, eqPointTop, eqPointBottom };

            // Fills and then outlines with the same border color, so the pen width also widens the
            // filled shape.
            drawer.FillPolygon(new SolidBrush(style.Border.BorderColor), polygon);
            drawer.DrawPolygon(style.Border.BorderPen, polygon);

            return offset + capWidth;
        }

        /// <summary>
        /// Draws an arrow
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns width</returns>
        public static float DrawArrow(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1, int angle = 18)
        {
            // Same geometry as the triangle with no base. With the defaults it returns offset + ≈
            // 19.02.
            var capLength = (int)(20 * style.CapSize * capSize);
            var capWidth = (float)(capLength * Math.Cos(MathUtils.DegreeToRad(angle)));

            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -angle, capLength);
            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, angle, capLength);

            // Drawn as an open polyline from arm end to tip to arm end, so nothing closes the
            // chevron.
            drawer.DrawLines(style.Border.BorderPen, new List<PointF> { eqPointTop, stPoint, eqPointBottom });

            return offset + capWidth;
        }

        /// <summary>
        /// Draws a double arrow.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Retursn the width.</returns>
        public static float DrawDoubleArrow(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1, int angle = 18)
        {
            var capLength = (int)(20 * style.CapSize * capSize);
            var capWidth = (float)(capLength * Math.Cos(MathUtils.DegreeToRad(angle)));

            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -angle, capLength);
            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, angle, capLength);

            drawer.DrawLines(style.Border.BorderPen, new List<PointF> { eqPointTop, stPoint, eqPointBottom });

            // Moves the second arrow forward by (BorderWidth + 1) * 2 * capSize. With BorderWidth
            // 1 and capSize 1, that is 4 units, so the two chevrons stay apart by more than the
            // pen width.
            offset += (style.Border.BorderWidth + 1) * 2 * capSize;

            stPoint = line.GetPointOfLineAbs((float)offset);
            eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -angle, capLength);
            eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, angle, capLength);

            drawer.DrawLines(style.Border.BorderPen, new List<PointF> { eqPointTop, stPoint, eqPointBottom });

            // Adds the arrow width to the offset after the shift, so the returned reach covers
            // both chevrons.
            return offset + capWidth;
        }

        /// <summary>
        /// Draws a cross.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns the width.</returns>
        public static float DrawCross(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1, int angle = 90)
        {
            // Half of the stroke length. With CapSize 1, capSize 1 and angle 45, halfLength is 10,
            // capWidth and capHeight are both ≈ 7.07, and the cross spans ≈ 14.14 along the line.
            int halfLength = (int)(10 * style.CapSize * capSize);
            // At the default angle of 90, capWidth is close to zero, so both strokes cross at the
            // offset and stand 10 units above and below the line.
            var capWidth = (float)(halfLength * Math.Cos(MathUtils.DegreeToRad(angle)));
            var capHeight = (float)(halfLength * Math.Sin(MathUtils.DegreeToRad(angle)));

            PointF stPoint = line.GetPointOfLineAbs((float)offset);
            PointF stPointTop = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, 90.0, capHeight);
            PointF stPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, stPoint, -90.0, capHeight);

            PointF eqPoint = line.GetPointOfLineAbs((float)(offset + (capWidth * 2)));
            PointF eqPointTop = DrawingUtils.MoveWithRotationFromPoint(line, eqPoint, 90.0, capHeight);
            PointF eqPointBottom = DrawingUtils.MoveWithRotationFromPoint(line, eqPoint, -90.0, capHeight);

            // Each stroke joins a top point at one end to a bottom point at the other, so the two
            // strokes form an X.
            drawer.DrawLine(style.Border.BorderPen, stPointTop, eqPointBottom);
            drawer.DrawLine(style.Border.BorderPen, stPointBottom, eqPointTop);

            return offset + (capWidth * 2);
        }

        /// <summary>
        /// Draws a dash across the line at the offset, as long as a cross stroke (20 units times
        /// the cap sizes), half of it either side of the line.
        /// </summary>
        /// <returns>Returns the offset, since the dash takes no length of the line.</returns>
        public static float DrawPerpendicularDash(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1)
        {
            float halfLength = 10 * style.CapSize * capSize;
            PointF point = line.GetPointOfLineAbs(offset);
            PointF top = DrawingUtils.MoveWithRotationFromPoint(line, point, 90.0, halfLength);
            PointF bottom = DrawingUtils.MoveWithRotationFromPoint(line, point, -90.0, halfLength);
            drawer.DrawLine(style.Border.BorderPen, top, bottom);
            return offset;
        }

        /// <summary>
        /// Draws a filled dot on the end.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns the width.</returns>
        public static float DrawDot(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1)
        {
            // Radius of the dot. With CapSize 1 and capSize 1 it is 5, and the reported reach is
            // offset + 10, the diameter.
            int halfLength = (int)(5 * style.CapSize * capSize);

            PointF stPoint = line.GetPointOfLineAbs((float)offset);

            PointF eqPoint = line.GetPointOfLineAbs(halfLength);
            drawer.FillCircle(new SolidBrush(style.Border.BorderColor), eqPoint, halfLength);

            return offset + (halfLength * 2);
        }

        /// <summary>
        /// Draws a filled square on the end.
        /// </summary>
        /// <param name="drawer">The drawer.</param>
        /// <param name="param">The param.</param>
        /// <param name="style">The style.</param>
        /// <param name="line">The line.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="capSize">The cap size.</param>
        /// <returns>Returns the width.</returns>
        public static float DrawSquare(DiagramDrawer drawer, DrawingParameters param, ItemStyle style, Line line, float offset = 0, float capSize = 1)
        {
            // Half the side of the square. With CapSize 1 and capSize 1 it is 5, giving a 10 by 10
            // square.
            int halfLength = (int)(5 * style.CapSize * capSize);

            PointF eqPoint = line.GetPointOfLineAbs(halfLength);
            // The square is centred on eqPoint, so each side extends halfLength from that point.
            drawer.FillRectangle(new SolidBrush(style.Border.BorderColor), new RectangleF(eqPoint.X - halfLength, eqPoint.Y - halfLength, halfLength * 2, halfLength * 2));

            // Reports the full side length added to the offset.
            return offset + (halfLength * 2);
        }
    }

    #endregion
}
