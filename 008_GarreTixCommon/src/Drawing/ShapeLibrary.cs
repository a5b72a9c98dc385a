using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.Drawing;

/// <summary>
/// Factory for vector shape geometry helpers.
/// </summary>
public static partial class ShapeLibrary
{
    #region Icons

    /// <summary>
    /// Gets the rotate icon shape.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>GraphicsPath.</returns>
    public static GraphicsPath GetRotateIconShape(RectangleF bounds)
    {
        // The point and type arrays must be the same length, one path type per point.
        return new GraphicsPath(
            RecalculateRelativePoints(bounds, rotateIconPoints).ToArray(), rotateIconTypes);
    }

    /// <summary>
    /// Gets the component icon.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>GraphicsPath.</returns>
    public static GraphicsPath GetComponentIcon(RectangleF bounds)
    {
        // The height is split into five bands. The two tabs take bands 1 and 3. Example: height 50
        // gives a band of 10, tabs at Y+10..20 and Y+30..40, each 20 wide.
        var width = bounds.Height / 5.0f;

        var innerRect1 = new RectangleF(bounds.X, bounds.Y + width, width * 2.0f, width);
        var innerRect2 = new RectangleF(bounds.X, bounds.Y + (width * 3.0f), width * 2.0f, width);
        // The body starts one band to the right, so each tab sticks out one band past the body's
        // left edge.
        var mainRect = new RectangleF(bounds.X + width, bounds.Y, bounds.Width - width, bounds.Height);

        var path = new GraphicsPath();

        // Traces the body clockwise from bottom-left. Where a tab overlaps the body, the outline
        // detours round the tab's protruding part, so the tabs read as cut into the body's edge.
        path.AddPolygon( [
            new PointF(mainRect.X, mainRect.Bottom),
            new PointF(mainRect.Right, mainRect.Bottom),
            new PointF(mainRect.Right, mainRect.Y),
            new PointF(mainRect.X, mainRect.Y),
            new PointF(mainRect.X, innerRect1.Y),
            new PointF(innerRect1.X, innerRect1.Y),
            new PointF(innerRect1.X, innerRect1.Bottom),
            new PointF(mainRect.X, innerRect1.Bottom),
            new PointF(mainRect.X, innerRect2.Y),
            new PointF(innerRect2.X, innerRect2.Y),
            new PointF(innerRect2.X, innerRect2.Bottom),
            new PointF(mainRect.X, innerRect2.Bottom),
            new PointF(mainRect.X, mainRect.Bottom)]);

        // The tabs are added again as figures of their own, so their full outlines are drawn over
        // the body.
        path.AddRectangle(innerRect1);
        path.AddRectangle(innerRect2);

        return path;
    }

    /// <summary>
    /// Gets the move icon points.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetMoveIconPoints(RectangleF bounds)
    {
        return RecalculateRelativePoints(bounds, moveIconPoints).ToArray();
    }

    /// <summary>
    /// Recalculates the relative points.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <param name="points">The points.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] RecalculateRelativePoints(RectangleF bounds, PointF[] points)
    {
        var pointsList = new List<PointF>(points.Length);
        foreach (var point in points)
        {
            // Points are given in units of the bounds, 0 to 1 on each axis. Example: (0.5, 0.25)
            // in bounds (10, 20, 40, 80) becomes (30, 40).
            pointsList.Add(new PointF(point.X * bounds.Width + bounds.X,
                point.Y * bounds.Height + bounds.Y));
        }

        return pointsList.ToArray();
    }
    #endregion

    #region Document

    /// <summary>
    /// Gets the document shape.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <param name="foldedCornerSize">Size of the folded corner.</param>
    /// <returns>GraphicsPath.</returns>
    public static GraphicsPath GetDocumentShape(RectangleF bounds, int foldedCornerSize)
    {
        GraphicsPath path = new GraphicsPath();
        // Winding fill lets the outline and the folded-corner triangle fill together where they
        // overlap, instead of cancelling each other as alternate fill would.
        path.FillMode = FillMode.Winding;
        // This is a crafty trick.  
        // AddLine join each individual line back into the
        // next one and causes the fill algorithm to make the whole
        // shape black.  Move to causes the path to start a new figure.
        path.StartFigure();

        path.AddLine(bounds.X,
            bounds.Y,
            bounds.Right - foldedCornerSize,
            bounds.Y);

        path.AddLine(bounds.Right - foldedCornerSize,
            bounds.Y,
            bounds.Right,
            bounds.Y + foldedCornerSize);

        path.AddLine(bounds.Right,
            bounds.Y + foldedCornerSize,
            bounds.Right,
            bounds.Bottom);

        path.AddLine(bounds.Right,
            bounds.Bottom,
            bounds.Left,
            bounds.Bottom);

        path.AddLine(bounds.Left,
            bounds.Bottom,
            bounds.Left,
            bounds.Top);

        // The first figure is the page outline with the top-right corner cut off by
        // foldedCornerSize.
        path.CloseFigure();

        // The second figure is the fold triangle. It shares the diagonal with the cut corner of
        // the outline.
        path.AddLine(bounds.Right - foldedCornerSize,
            bounds.Y + foldedCornerSize,
            bounds.Right - foldedCornerSize,
            bounds.Y);

        path.AddLine(bounds.Right - foldedCornerSize,
            bounds.Y,
            bounds.Right,
            bounds.Y + foldedCornerSize);

        path.AddLine(bounds.Right,
            bounds.Y + foldedCornerSize,
            bounds.Right - foldedCornerSize,
            bounds.Y + foldedCornerSize);

        path.CloseFigure();

        return path;
    }

    /// <summary>
    /// Gets the pentagon.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetPentagon(RectangleF bounds)
    {
        return GetPolygon(bounds, 5);
    }

    /// <summary>
    /// Gets the left right arrows.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>GraphicsPath.</returns>
    public static GraphicsPath GetLeftRightArrows(RectangleF bounds)
    {
        GraphicsPath path = new GraphicsPath();

        // The top half of the bounds holds a left-pointing arrow and the bottom half a
        // right-pointing one, added as two separate polygons.
        PointF[] upArrowPoints = GetLeftArrowPoints(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height / 2.0f));
        path.AddPolygon(upArrowPoints);

        PointF[] downArrowPoints = GetRightArrowPoints(new RectangleF(bounds.X, bounds.Y + (bounds.Height / 2.0f), bounds.Width, bounds.Height / 2.0f));
        path.AddPolygon(downArrowPoints);

        return path;
    }

    /// <summary>
    /// Gets the octagon.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetOctagon(RectangleF bounds)
    {
        return GetPolygon(bounds, 8);
    }

    /// <summary>
    /// Gets the polygon.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <param name="vertices">The vertices.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetPolygon(RectangleF bounds, int vertices)
    {
        List<PointF> points = new List<PointF>();

        // The shape is built in a square of side Width anchored at the origin, then shifted by
        // bounds.X and bounds.Y. Y values are scaled by Height/Width so the shape fits the bounds.
        // Example: bounds 100 x 50 gives squash 0.5 and radius 50. A y of 100 maps to 50, which is
        // the bottom edge.
        PointF center = DrawingUtils.GetCenterOfRectangle(new RectangleF(0.0f, 0.0f, bounds.Width, bounds.Width));
        float radius = bounds.Width / 2.0f;

        float squashFactor = bounds.Height / bounds.Width;

        for (int i = 0; i < vertices; i++)
        {
            // Vertices are evenly spaced, each 360/vertices degrees apart, starting half a turn
            // round. For 5 vertices the angles are 180, 252, 324, 396 and 468.
            float angle = (i / (float)vertices * 360) + 180;
            PointF p = DrawingUtils.RotatePoint(center, angle, radius);

            points.Add(new PointF(bounds.X + p.X, bounds.Y + (p.Y * squashFactor)));
        }

        return points.ToArray();
    }

    /// <summary>
    /// Gets the star.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <param name="vertices">The vertices.</param>
    /// <param name="factor">The factor.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetStar(RectangleF bounds, int vertices, float factor = 0.5f)
    {
        List<PointF> points = new List<PointF>();

        PointF center = DrawingUtils.GetCenterOfRectangle(new RectangleF(0.0f, 0.0f, bounds.Width, bounds.Width));
        float radius = bounds.Width / 2.0f;
        // Radius of the inner points. With width 100 and the default factor 0.5, outer points sit
        // at 50 and inner points at 25.
        float radius2 = radius * factor;

        float squashFactor = bounds.Height / bounds.Width;

        // This is the angle between the 'points'
        // of the full star relative to its centre.
        float increment = (1.0f / (vertices * 2)) * 360.0f;

        // Each pass adds one outer point and then one inner point, so the result holds 2 *
        // vertices points, alternating outer and inner.
        for (int i = 0; i < vertices; i++)
        {
            float angle = (i / (float)vertices * 360.0f) + 180.0f;

            PointF p1 = DrawingUtils.RotatePoint(center, angle, radius);
            points.Add(new PointF(bounds.X + p1.X, bounds.Y + (p1.Y * squashFactor)));

            float angle2 = angle + increment;
            PointF p2 = DrawingUtils.RotatePoint(center, angle2, radius2);
            points.Add(new PointF(bounds.X + p2.X, bounds.Y + (p2.Y * squashFactor)));
        }

        return points.ToArray();
    }

    /// <summary>
    /// Gets the document outline points.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <param name="foldedCornerSize">Size of the folded corner.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetDocumentOutlinePoints(RectangleF bounds, int foldedCornerSize)
    {
        // Same vertices as the first figure of GetDocumentShape, with the start point repeated
        // last to close the outline.
        return new List<PointF>
        {
            new PointF(bounds.X,
                bounds.Y),
            new PointF(bounds.Right - foldedCornerSize,
                bounds.Y),
            new PointF(bounds.Right,
                bounds.Y + foldedCornerSize),
            new PointF(bounds.Right,
                bounds.Bottom),
            new PointF(bounds.Left,
                bounds.Bottom),
            new PointF(bounds.Left,
                bounds.Top)
        }.ToArray();
    }

    /// <summary>
    /// Gets the document corner points.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <param name="foldedCornerSize">Size of the folded corner.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetDocumentCornerPoints(RectangleF bounds, int foldedCornerSize)
    {
        // The fold triangle of GetDocumentShape, with its first point repeated to close it.
        return new List<PointF>
        {
            new PointF(bounds.Right - foldedCornerSize,
                bounds.Y + foldedCornerSize),
            new PointF(bounds.Right - foldedCornerSize,
                bounds.Y),
            new PointF(bounds.Right,
                bounds.Y + foldedCornerSize),
            new PointF(bounds.Right - foldedCornerSize,
                bounds.Y + foldedCornerSize)
        }.ToArray();
    }

    #endregion

    #region Arrows

    /// <summary>
    /// Gets the callout arrow path.
    /// </summary>
    /// <param name="startPoint">The start point.</param>
    /// <param name="endPoint">The end point.</param>
    /// <param name="thickness">The thickness.</param>
    /// <param name="relativeArrowLength">Length of the relative arrow.</param>
    /// <param name="arrowSize">Size of the arrow.</param>
    /// <param name="relativeBoxWidth">Width of the relative box.</param>
    /// <param name="absoluteBoxHeight">Height of the absolute box.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetCalloutArrowPath(PointF startPoint, PointF endPoint, int thickness, float relativeArrowLength,
        int arrowSize, float relativeBoxWidth, int absoluteBoxHeight)
    {
        List<PointF> points = new List<PointF>();

        // Integer division truncates, so odd values lose one: thickness 5 gives 2, and the shaft
        // ends up 4 wide.
        int halfThickness = thickness / 2;
        Line line = new Line(startPoint, endPoint);

        int boxHalfheight = absoluteBoxHeight / 2;

        // The box spans from the point at fraction relativeBoxWidth back to the start. Its corners
        // are taken at boxHalfheight on both sides, and the shaft points at halfThickness are
        // where the box meets the shaft.
        Line beginningPart = new Line(line.GetPointOfLine(relativeBoxWidth), startPoint);

        points.Add(DrawingUtils.MoveAndRotatePoint(beginningPart, -halfThickness, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(beginningPart, -boxHalfheight, 90));

        points.Add(DrawingUtils.MoveAndRotatePoint(line, boxHalfheight, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, -boxHalfheight, 90));

        points.Add(DrawingUtils.MoveAndRotatePoint(beginningPart, boxHalfheight, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(beginningPart, halfThickness, 90));

        // The head base sits at fraction 1 - relativeArrowLength of the line. With 0.2, the head
        // covers the last fifth.
        Line endingPart = line.GetPartialLine(1.0f - relativeArrowLength);

        int halfArrowSize = arrowSize / 2;

        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(endingPart, -halfThickness, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(endingPart, -halfArrowSize, 90));
        points.Add(line.EndPoint);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(endingPart, halfArrowSize, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(endingPart, halfThickness, 90));

        return points.ToArray();
    }

    /// <summary>
    /// Gets the stripe points.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="width">The width.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetStripePoints(Line line, int width)
    {
        List<PointF> points = new List<PointF>();
        int halfWidth = width / 2;

        // The four corners are listed round the rectangle, start side then end side, so the
        // polygon does not cross itself.
        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfWidth, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, -halfWidth, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(line, -halfWidth, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(line, halfWidth, 90));

        return points.ToArray();
    }

    /// <summary>
    /// Gets the parallelogram points.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <param name="slope">The slope.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetParallelogramPoints(RectangleF bounds, float slope)
    {
        var points = new PointF[5];
        // Horizontal offset of the slanted side. Width 100 with slope 0.2 gives 20.
        var skewValue = bounds.Width * slope;

        points[0] = new PointF(bounds.X, bounds.Bottom);
        points[1] = new PointF(bounds.Right - skewValue, bounds.Bottom);
        points[2] = new PointF(bounds.Right, bounds.Y);
        points[3] = new PointF(bounds.X + skewValue, bounds.Y);
        // The first point is repeated to close the outline.
        points[4] = new PointF(bounds.X, bounds.Bottom);

        return points;
    }

    /// <summary>
    /// Gets the trapezium points.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <param name="slope">The slope.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetTrapeziumPoints(RectangleF bounds, float slope)
    {
        var points = new PointF[5];
        var skewValue = bounds.Width * slope;

        points[0] = new PointF(bounds.X, bounds.Bottom);
        points[1] = new PointF(bounds.Right, bounds.Bottom);
        // Both top corners move inward by skewValue, so the top edge is 2 * skewValue shorter than
        // the bottom. Example: width 100 with slope 0.2 gives a top of 60.
        points[2] = new PointF(bounds.Right - skewValue, bounds.Y);
        points[3] = new PointF(bounds.X + skewValue, bounds.Y);
        points[4] = new PointF(bounds.X, bounds.Bottom);

        return points;
    }

    /// <summary>
    /// Gets the stripe points.
    /// </summary>
    /// <param name="points">The points.</param>
    /// <param name="width">The width.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetStripePoints(PointF[] points, int width)
    {
        // One top and one bottom offset are taken at the start of each segment, plus one pair at
        // the end of the last segment, giving points.Length pairs. Needs at least two points for
        // points[^2].
        List<PointF> topPoints = new List<PointF>();
        List<PointF> bottomPoints = new List<PointF>();
        int halfWidth = width / 2;

        for (int i = 1; i < points.Length; i++)
        {
            Line l = new Line(points[i - 1], points[i]);
            topPoints.Add(DrawingUtils.MoveAndRotatePoint(l, halfWidth, 90));
            bottomPoints.Add(DrawingUtils.MoveAndRotatePoint(l, -halfWidth, 90));
        }

        Line line = new Line(points[^2], points[^1]);

        topPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(line, halfWidth, 90));
        bottomPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(line, -halfWidth, 90));

        List<PointF> newPoints = new List<PointF>(points.Length * 2);
        newPoints.AddRange(topPoints);
        // The bottom side is reversed so the result runs along the top and back along the bottom
        // as one closed outline.
        bottomPoints.Reverse();
        newPoints.AddRange(bottomPoints);

        return newPoints.ToArray();
    }

    /// <summary>
    /// Gets the triangle.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="width">The width.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetTriangle(Line line, int width)
    {
        List<PointF> points = new List<PointF>();
        int halfWidth = width / 2;

        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfWidth, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, -halfWidth, 90));
        points.Add(line.EndPoint);

        return points.ToArray();
    }

    /// <summary>
    /// Gets the notched arrow.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="thickness">The thickness.</param>
    /// <param name="arrowLength">Length of the arrow.</param>
    /// <param name="arrowHeight">Height of the arrow.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetNotchedArrow(Line line, float thickness, float arrowLength, float arrowHeight)
    {
        List<PointF> points = new List<PointF>();
        int halfThickness = (int)(thickness / 2.0f);

        points.Add(DrawingUtils.MoveAndRotatePoint(line, -halfThickness, 90));
        // This point uses angle 0 where the rear corners use 90. It forms the notch between the
        // two rear corners.
        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfThickness, 0));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfThickness, 90));

        // The head base sits arrowLength back from the end, taken as a fraction of the line length
        // on the inverted line.
        Line partialLine = line.Invert().GetPartialLine((float)(arrowLength / line.GetLength()));
        int halfArrowHeight = (int)(arrowHeight / 2.0f);

        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfThickness, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfArrowHeight, 90));
        points.Add(line.EndPoint);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfArrowHeight, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfThickness, 90));

        return points.ToArray();
    }

    /// <summary>
    /// Gets the free angle chevron.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="thickness">The thickness.</param>
    /// <param name="arrowLength">Length of the arrow.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetFreeAngleChevron(Line line, float thickness, float arrowLength)
    {
        // Caps the head at the line length, so the fraction below is at most 1.
        if (line.GetLength() < arrowLength)
        {
            arrowLength = (float)line.GetLength();
        }

        List<PointF> points = new List<PointF>();

        int halfThickness = (int)(thickness / 2.0f);

        points.Add(DrawingUtils.MoveAndRotatePoint(line, -halfThickness, 90));
        // The rear notch point also uses angle 0, at depth arrowLength, so the tail is cut as deep
        // as the head is long.
        points.Add(DrawingUtils.MoveAndRotatePoint(line, (int)arrowLength, 0));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfThickness, 90));

        Line partialLine = line.Invert().GetPartialLine((float)arrowLength / (float)line.GetLength());

        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfThickness, 90));
        points.Add(line.EndPoint);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfThickness, 90));

        return points.ToArray();
    }

    /// <summary>
    /// Gets the block bidirectional arrow.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="thickness">The thickness.</param>
    /// <param name="arrowLength">Length of the arrow.</param>
    /// <param name="arrowHeight">Height of the arrow.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetBlockBidirectionalArrow(Line line, float thickness, float arrowLength, float arrowHeight)
    {
        // Lines shorter than 1 return an empty array, which also avoids dividing by a near-zero
        // length below.
        if (line.GetLength() < 1)
        {
            return new PointF[0];
        }

        // Each head may take at most half the line, so the two heads never overlap. Example: a
        // line 60 long with arrowLength 40 gives 30 per head.
        if (line.GetLength() / 2 < arrowLength)
        {
            arrowLength = (float)line.GetLength() / 2.0f;
        }

        List<PointF> points = new List<PointF>();
        int halfThickness = (int)(thickness / 2.0f);

        // Measured from the start, so the start head's base is found the same way the end head's
        // base is found on the inverted line.
        Line partialLine = line.GetPartialLine((float)(arrowLength / line.GetLength()));
        int halfArrowHeight = (int)(arrowHeight / 2.0f);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfThickness, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfArrowHeight, 90));
        points.Add(line.StartPoint);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfArrowHeight, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfThickness, 90));

        Line partialLine2 = line.Invert().GetPartialLine((float)(arrowLength / line.GetLength()));
        int halfArrowHeight2 = (int)(arrowHeight / 2.0f);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine2, -halfThickness, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine2, -halfArrowHeight2, 90));
        points.Add(line.EndPoint);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine2, halfArrowHeight2, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine2, halfThickness, 90));

        return points.ToArray();
    }

    /// <summary>
    /// Gets the block bidirectional arrow for array.
    /// </summary>
    /// <param name="pointArray">The point array.</param>
    /// <param name="thickness">The thickness.</param>
    /// <param name="arrowLength">Length of the arrow.</param>
    /// <param name="arrowHeight">Height of the arrow.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetBlockBidirectionalArrowForArray(PointF[] pointArray,
        float thickness, float arrowLength, float arrowHeight)
    {
        // A single point has no direction, so at least one segment is required. The same exception
        // is thrown for null.
        if (pointArray == null || pointArray.Length < 2)
        {
            throw new ArgumentException("Point array should have at least two points.");
        }

        // The outline is built in one pass around the polyline. First comes the start head, then
        // one side of the inner bends going forward, then the end head, then the other side of the
        // bends coming back.
        List<PointF> regionPoints = new List<PointF>();

        int halfThickness = (int)(thickness / 2.0f);

        Line startLine = new Line(pointArray[0], pointArray[1]);
        Line part = startLine.GetPartialLine((float)(arrowLength / startLine.GetLength()));
        int halfArrowHeight = (int)(arrowHeight / 2.0f);
        regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(part, -halfThickness, 90));
        regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(part, -halfArrowHeight, 90));
        regionPoints.Add(startLine.StartPoint);
        regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(part, halfArrowHeight, 90));
        regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(part, halfThickness, 90));

        for (int i = 0; i < pointArray.Length - 1; i++)
        {
            Line pointLine = new Line(pointArray[i], pointArray[i + 1]);
            // The first segment's start side is already covered by the start head, so its offset
            // point is skipped.
            if (i > 0)
            {
                regionPoints.Add(DrawingUtils.MoveAndRotatePoint(pointLine, halfThickness, 90));
            }

            // The last segment's end side is covered by the end head, so only the inner joints get
            // offset points. Each inner vertex gets two points, one from each adjoining segment.
            if (i < pointArray.Length - 2)
            {
                regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(pointLine, halfThickness, 90));
            }
        }

        Line endLine = new Line(pointArray[pointArray.Length - 2], pointArray[^1]);
        Line part2 = endLine.Invert().GetPartialLine((float)(arrowLength / endLine.GetLength()));
        int halfArrowHeight2 = (int)(arrowHeight / 2.0f);
        regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(part2, -halfThickness, 90));
        regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(part2, -halfArrowHeight2, 90));
        regionPoints.Add(endLine.EndPoint);
        regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(part2, halfArrowHeight2, 90));
        regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(part2, halfThickness, 90));

        // Walks the segments backwards over reversed lines, so the same +halfThickness offset
        // lands on the opposite side of the path.
        for (int i = pointArray.Length - 2; i >= 0; i--)
        {
            Line l = new Line(pointArray[i + 1], pointArray[i]);
            if (i < pointArray.Length - 2)
            {
                regionPoints.Add(DrawingUtils.MoveAndRotatePoint(l, halfThickness, 90));
            }

            if (i > 0)
            {
                regionPoints.Add(DrawingUtils.MoveFromEndAndRotatePoint(l, halfThickness, 90));
            }
        }

        // Repeats the first point so that the closing segment also takes part in the crossing scan
        // of NormalizePolygon.
        regionPoints.Add(regionPoints[0]);

        // At inner bends the two offset points of a vertex overlap and form a small loop. The
        // normalisation folds such loops into their crossing point.
        return NormalizePolygon(regionPoints.ToArray());
    }

    /// <summary>
    /// Normalizes the polygon.
    /// </summary>
    /// <param name="points">The points.</param>
    /// <param name="minimumDistance">The minimum distance.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] NormalizePolygon(PointF[] points, float minimumDistance = 1f)
    {
        // Looks at every run of four consecutive points, that is segment p1-p2 and segment p3-p4
        // with one segment between them. When the two lines cross, p2 and p3 are replaced by the
        // single crossing point. This removes the small loop that offset outlines form at sharp
        // inner bends. Fewer than four points are returned unchanged.
        for (var i = 0; i < (points.Length - 3); i++)
        {
            var p1 = points[i];
            var p2 = points[i + 1];
            var p3 = points[i + 2];
            var p4 = points[i + 3];
            // The final false is passed straight through. Whatever it controls, a null result
            // means there is no crossing to fold in.
            var cross = DrawingUtils.GetLinesIntersection(p1, p2, p3, p4, false);
            if (cross == null)
            {
                continue;
            }

            // A crossing closer than minimumDistance to any of the four points counts as a shared
            // corner, not a loop, and is left alone. Without this, neighbouring segments that meet
            // at a vertex would be collapsed over and over.
            if ((MathUtils.GetPointDistance(cross.Value, p1) < minimumDistance) ||
                (MathUtils.GetPointDistance(cross.Value, p2) < minimumDistance) ||
                (MathUtils.GetPointDistance(cross.Value, p3) < minimumDistance) ||
                (MathUtils.GetPointDistance(cross.Value, p4) < minimumDistance))
            {
                continue;
            }

            var nPoints = new List<PointF>();
            // Keeps points 0 to i, so p1 stays. p2 and p3 are dropped, and the copy resumes at p4
            // with index i + 3.
            for (var j = 0; j < (i + 1); j++)
            {
                nPoints.Add(points[j]);
            }

            nPoints.Add(cross.Value);

            for (var j = i + 3; j < points.Length; j++)
            {
                nPoints.Add(points[j]);
            }

            // Each pass swaps two points for one, so the array shrinks by one and the recursion
            // ends. Scanning restarts from the beginning because the new point can form a fresh
            // crossing with earlier segments.
            return NormalizePolygon(nPoints.ToArray());
        }

        return points;
    }

    /// <summary>
    /// Gets the line intersection point.
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="p2">The p2.</param>
    /// <param name="p3">The p3.</param>
    /// <param name="p4">The p4.</param>
    /// <param name="intersection">The intersection.</param>
    /// <returns>System.Boolean.</returns>
    static bool GetLineIntersectionPoint(PointF p1, PointF p2, PointF p3, PointF p4, out PointF intersection)
    {
        // Get A,B,C of first line - points : p1 to p2
        var a1 = p2.Y - p1.Y;
        // Writes each line in the form A*x + B*y = C. The lines are treated as infinite, not as
        // segments. For (0,0)-(2,2): A = 2, B = -2, C = 0.
        var b1 = p1.X - p2.X;
        var c1 = (a1 * (p1.X)) + (b1 * (p1.Y));

        // Get A,B,C of second line - points : p3 to p4
        var a2 = p4.Y - p3.Y;
        var b2 = p3.X - p4.X;
        var c2 = (a2 * (p3.X)) + (b2 * (p3.Y));

        // Get delta and check if the lines are parallel
        var delta = (a1 * b2) - (a2 * b1);
        // A delta near zero means the lines are parallel or the same line, and dividing by it
        // would blow up. The out value is then default and must not be used.
        if (Math.Abs(delta) < 1e-9)
        {
            intersection = default(PointF);
            return false;
        }

        // Cramer's rule. For (0,0)-(2,2) against (0,2)-(2,0): delta = -8, x = -8 / -8 = 1 and y =
        // -8 / -8 = 1, giving the crossing (1,1).
        intersection = new PointF((b2 * c1 - b1 * c2) / delta, (a1 * c2 - a2 * c1) / delta);
        return true;
    }

    /// <summary>
    /// Gets the block arrow.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="thickness">The thickness.</param>
    /// <param name="arrowLength">Length of the arrow.</param>
    /// <param name="arrowHeight">Height of the arrow.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetBlockArrow(Line line, float thickness, float arrowLength, float arrowHeight)
    {
        // Lines shorter than 1 yield no outline, and the fraction below never divides by a
        // near-zero length.
        if (line.GetLength() < 1)
        {
            return new PointF[0];
        }

        // Caps the head at the line length, so the fraction below is at most 1.
        if (line.GetLength() < arrowLength)
        {
            arrowLength = (float)line.GetLength();
        }

        List<PointF> points = new List<PointF>();
        int halfThickness = (int)(thickness / 2.0f);

        points.Add(DrawingUtils.MoveAndRotatePoint(line, -halfThickness, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfThickness, 90));

        Line partialLine = line.Invert().GetPartialLine((float)(arrowLength / line.GetLength()));
        int halfArrowHeight = (int)(arrowHeight / 2.0f);

        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfThickness, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfArrowHeight, 90));
        points.Add(line.EndPoint);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfArrowHeight, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfThickness, 90));

        return points.ToArray();
    }

    /// <summary>
    /// Gets the triangle line.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="thickness">The thickness.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetTriangleLine(Line line, float thickness)
    {
        // Lines shorter than 1 return an empty array.
        if (line.GetLength() < 1)
        {
            return new PointF[0];
        }

        List<PointF> points = new List<PointF>();
        int halfThickness = (int)(thickness / 2.0f);

        points.Add(DrawingUtils.MoveAndRotatePoint(line, -halfThickness, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfThickness, 90));
        points.Add(line.EndPoint);

        return points.ToArray();
    }

    /// <summary>
    /// Gets the block line.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="thickness">The thickness.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetBlockLine(Line line, float thickness)
    {
        List<PointF> points = new List<PointF>();
        int halfThickness = (int)(thickness / 2.0f);

        points.Add(DrawingUtils.MoveAndRotatePoint(line, -halfThickness, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfThickness, 90));
        // The end points are listed in reverse offset order, so the four corners go round the
        // rectangle.
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(line, halfThickness, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(line, -halfThickness, 90));

        return points.ToArray();
    }

    /// <summary>
    /// Gets the block striped arrow.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="thickness">The thickness.</param>
    /// <param name="arrowLength">Length of the arrow.</param>
    /// <param name="arrowHeight">Height of the arrow.</param>
    /// <returns>GraphicsPath.</returns>
    public static GraphicsPath GetBlockStripedArrow(Line line, float thickness, float arrowLength, float arrowHeight)
    {
        // Caps the head at the line length, so the fraction for the head base is at most 1.
        if (line.GetLength() < arrowLength)
        {
            arrowLength = (float)line.GetLength();
        }

        GraphicsPath gp = new GraphicsPath();

        int halfThickness = (int)(thickness / 2.0f);

        // arrowBase runs from the start to the head base. Example: a line of 100 with arrowLength
        // 20 gives an arrowBase of 80.
        Line arrowBase = line.GetPartialLine(1.0f - (float)(arrowLength / line.GetLength()));

        // Fractions of arrowBase mark the stripes: 0 to 0.1, then 0.2 to 0.4, then from 0.5 on
        // into the head. On an arrowBase of 80 these fall at 8, 16, 32 and 40, leaving gaps from 8
        // to 16 and from 32 to 40.
        PointF a1 = arrowBase.GetPointOfLine(0.1f);
        PointF a2 = arrowBase.GetPointOfLine(0.2f);
        PointF a3 = arrowBase.GetPointOfLine(0.4f);
        PointF a4 = arrowBase.GetPointOfLine(0.5f);

        double mainAngle = line.GetAngle();
        double angle1 = mainAngle + 90.0;
        double angle2 = mainAngle - 90.0;

        // Each stripe is its own polygon, so the gaps between them stay unfilled.
        gp.AddPolygon(new PointF[]{ DrawingUtils.RotatePoint(line.StartPoint, angle1, halfThickness),
            DrawingUtils.RotatePoint(a1, angle1, halfThickness),
            DrawingUtils.RotatePoint(a1, angle2, halfThickness),
            DrawingUtils.RotatePoint(line.StartPoint, angle2, halfThickness)});

        gp.AddPolygon(new PointF[]{ DrawingUtils.RotatePoint(a2, angle1, halfThickness),
            DrawingUtils.RotatePoint(a3, angle1, halfThickness),
            DrawingUtils.RotatePoint(a3, angle2, halfThickness),
            DrawingUtils.RotatePoint(a2, angle2, halfThickness)});

        Line partialLine = line.Invert().GetPartialLine((float)(arrowLength / line.GetLength()));
        int halfArrowHeight = (int)(arrowHeight / 2.0f);
        // The last polygon joins the 0.5 mark on the shaft to the full head.
        gp.AddPolygon(new PointF[]{ DrawingUtils.RotatePoint(a4, angle1, halfThickness),
            DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfThickness, 90),
            DrawingUtils.MoveFromEndAndRotatePoint(partialLine, -halfArrowHeight, 90),
            line.EndPoint,
            DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfArrowHeight, 90),
            DrawingUtils.MoveFromEndAndRotatePoint(partialLine, halfThickness, 90),
            DrawingUtils.RotatePoint(a4, angle2, halfThickness)});

        return gp;
    }

    /// <summary>
    /// Gets the arrow.
    /// </summary>
    /// <param name="line">The line.</param>
    /// <param name="width">The width.</param>
    /// <param name="factor">The factor.</param>
    /// <param name="arrowWidth">Width of the arrow.</param>
    /// <returns>PointF[].</returns>
    public static PointF[] GetArrow(Line line, int width, float factor, int arrowWidth)
    {
        List<PointF> points = new List<PointF>();
        int halfWidth = width / 2;

        points.Add(DrawingUtils.MoveAndRotatePoint(line, halfWidth, 90));
        points.Add(DrawingUtils.MoveAndRotatePoint(line, -halfWidth, 90));

        // factor is the fraction of the line where the head base sits. 0.8 puts the head over the
        // last fifth.
        Line arrowBase = line.GetPartialLine(factor);
        var halfArrowWidth = arrowWidth / 2;

        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(arrowBase, -halfWidth, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(arrowBase, -halfArrowWidth, 90));
        points.Add(line.EndPoint);
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(arrowBase, halfArrowWidth, 90));
        points.Add(DrawingUtils.MoveFromEndAndRotatePoint(arrowBase, halfWidth, 90));

        return points.ToArray();
    }

    #endregion

    #region Advanced

    /// <summary>
    /// Gets the envelope shape.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>GraphicsPath.</returns>
    public static GraphicsPath GetEnvelopeShape(RectangleF bounds)
    {
        GraphicsPath path = new GraphicsPath();
        // Winding fill keeps the flap lines from hollowing out the envelope body.
        path.FillMode = FillMode.Winding;
        // This is a crafty trick.  
        // AddLine join each individual line back into the
        // next one and causes the fill algorithm to make the whole
        // shape black.  Move to causes the path to start a new figure.
        path.StartFigure();

        path.AddLine(bounds.X,
            bounds.Y,
            bounds.Right,
            bounds.Y);

        path.AddLine(bounds.Right,
            bounds.Y,
            bounds.Right,
            bounds.Bottom);

        path.AddLine(bounds.Right,
            bounds.Bottom,
            bounds.Left,
            bounds.Bottom);

        path.AddLine(bounds.Left,
            bounds.Bottom,
            bounds.Left,
            bounds.Top);

        // After the four edges, the path runs to the centre and back up to the top-right corner,
        // drawing the flap inside the same figure.
        path.AddLine(bounds.Left,
            bounds.Top,
            (bounds.Left + (bounds.Width / 2)),
            (bounds.Top + (bounds.Height / 2)));

        path.AddLine((bounds.Left + (bounds.Width / 2)),
            (bounds.Top + (bounds.Height / 2)),
            bounds.Right,
            bounds.Top);

        path.CloseFigure();

        return path;
    }

    /// <summary>
    /// Gets the diamond shape.
    /// </summary>
    /// <param name="bounds">The bounds.</param>
    /// <returns>GraphicsPath.</returns>
    public static GraphicsPath GetDiamondShape(RectangleF bounds)
    {
        GraphicsPath path = new GraphicsPath();
        // This is a crafty trick.  
        // AddLine join each individual line back into the
        // next one and causes the fill algorithm to make the whole
        // shape black.  Move to causes the path to start a new figure.
        path.StartFigure();

        // The vertices are the midpoints of the four sides of the bounds, traced clockwise from
        // the top.
        path.AddLine(bounds.X + (bounds.Width / 2), bounds.Y,
            bounds.Right, bounds.Y + (bounds.Height / 2));

        path.AddLine(bounds.Right, bounds.Y + (bounds.Height / 2),
            bounds.X + (bounds.Width / 2), bounds.Bottom);

        path.AddLine(bounds.X + (bounds.Width / 2), bounds.Bottom,
            bounds.X, bounds.Y + (bounds.Height / 2));

        path.AddLine(bounds.X, bounds.Y + (bounds.Height / 2),
            bounds.X + (bounds.Width / 2), bounds.Y);

        path.CloseFigure();

        return path;
    }

    #endregion
}
