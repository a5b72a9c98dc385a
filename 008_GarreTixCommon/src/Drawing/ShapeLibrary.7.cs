/*
 * Builds GDI+ outlines for icon-style shapes: a clock face of tick marks, a stopwatch made of that
 * face plus a value segment, a ring of curved arrows, slanted bands with wavy top and bottom
 * edges, a serpentine arrow running through several rows, and a fixed hand outline. The circular
 * shapes are laid out on a square whose side is the bounds' width. A matrix then scales them
 * vertically by height/width, so they end up as ellipses that fill the bounds. GetStopwatchPaths
 * builds on GetClockFacePath. GetArrowCyclePath splits the circle into equal segments and appends
 * one GetArrowedArcPath figure per segment. Most size arguments are fractions of the radius, width
 * or height rather than absolute units.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarreTix.Common.Drawing
{
    public static partial class ShapeLibrary
    {
        /// <summary>
        /// Draws twelve radial tick marks as separate open figures; tickOffset, tickSize and
        /// quarterTickSize are all fractions of the radius. For example, width 100, tickOffset 0.1,
        /// tickSize 0.1 and quarterTickSize 0.2 give radius 50, ticks starting at 45 and ending at
        /// 40, and the longer ticks ending at 35.
        /// </summary>
        public static GraphicsPath GetClockFacePath(RectangleF bounds, float tickSize, float quarterTickSize, 
            float tickOffset)
        {
            GraphicsPath graphicsPath = new GraphicsPath();

            float radius = bounds.Width / 2;
            // Ticks begin this far from the centre, which leaves a margin of tickOffset * radius
            // to the edge.
            float offsetRadius = radius - tickOffset * radius;
            // The inner end of an ordinary tick; lineRadius < offsetRadius only while tickSize is
            // positive.
            float lineRadius = offsetRadius - tickSize * radius;
            float quarterRadius = offsetRadius - quarterTickSize * radius;
            // The centre is taken from a square of side width, not from the bounds, because the
            // face is built as a circle and squashed to the real height afterwards.
            PointF center = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Width).GetCenterOfRectangle();

            const int c_tickCount = 12;
            for (int tick = 0; tick < c_tickCount; tick++)
            {
                // Evenly spaced at 30 degrees; tick 0 sits at whatever direction RotatePoint takes
                // 0 to mean.
                float degrees = ((float)tick / c_tickCount) * 360;
                PointF startPoint = center.RotatePoint(degrees, offsetRadius);
                // A new figure per tick keeps the tick lines from being joined to one another.
                graphicsPath.StartFigure();
                // Ticks 0, 4 and 8 use quarterRadius; the other nine use lineRadius.
                if (tick % 4 == 0)
                {
                    PointF endPoint = center.RotatePoint(degrees, quarterRadius);
                    graphicsPath.AddLine(startPoint, endPoint);
                }
                else
                {
                    PointF endPoint = center.RotatePoint(degrees, lineRadius);
                    graphicsPath.AddLine(startPoint, endPoint);
                }
            }

            // Appended translations move the bounds origin to (0,0), scale only y by height/width,
            // then move it back. The circle on the width-square becomes an ellipse spanning the
            // bounds' height, while the top-left corner stays fixed. For example, 100x50 bounds
            // halve every y offset from bounds.Y.
            Matrix m = new Matrix();
            m.Translate(-bounds.X, -bounds.Y, MatrixOrder.Append);
            m.Scale(1, bounds.Height / bounds.Width, MatrixOrder.Append);
            m.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
            graphicsPath.Transform(m);

            return graphicsPath;
        }

        /// <summary>
        /// Returns the clock face first, then the value shape, so drawing the list in order paints
        /// the value over the face. duration is a fraction of a full turn, and valueOffset shrinks
        /// the value shape relative to the face.
        /// </summary>
        public static List<GraphicsPath> GetStopwatchPaths(RectangleF bounds, float duration,
            float tickSize, float quarterTickSize, float tickOffset, float valueOffset)
        {
            List<GraphicsPath> paths = new List<GraphicsPath>();

            paths.Add(GetClockFacePath(bounds, tickSize, quarterTickSize, tickOffset));

            // Shrinks the value area by valueOffset times the width and the height, passed as
            // negative amounts to InflateRectangle.
            RectangleF innerBounds = bounds.InflateRectangle(new SizeF(-bounds.Width * valueOffset, -bounds.Height * valueOffset));
            // Only an exact value of 1 takes the ellipse branch. Any other value, including 0 or
            // values above 1, goes to the pie.
            if (duration == 1)
            {
                GraphicsPath graphicsPath = ShapeLibrary.GetEllipsePath(innerBounds);
                paths.Add(graphicsPath);
            }
            else
            {
                // The sweep is duration * 360 degrees starting from -90; for example, 0.25 gives a
                // 90 degree slice.
                GraphicsPath graphicsPath = ShapeLibrary.GetPiePath(innerBounds, -90, duration * 360);
                paths.Add(graphicsPath);
            }

            return paths;
        }

        /// <summary>
        /// offsetAngle and arrowLength are fractions of a full turn, together making the gap at the
        /// end of each segment. thickness and arrowThickness are fractions of the radius, passed on
        /// unchanged. With arrowCount 0 the loop never runs and the path comes back empty.
        /// </summary>
        public static GraphicsPath GetArrowCyclePath(RectangleF bounds, int arrowCount, float arrowThickness, 
            float arrowLength, float thickness, float startAngle, float offsetAngle = 0, 
            bool isClockwise = true)
        {
            GraphicsPath path = new GraphicsPath();
            // Adding a full turn does not change the direction, but keeps the angle positive for
            // any startAngle above -360.
            float currentStartAngle = 360 + startAngle;
            float segmentSweep = 360f / arrowCount;
            // The gap in degrees is capped at one segment, so sweepAngle can't go negative before
            // the direction flip.
            float actualOffset = Math.Min(segmentSweep, (offsetAngle + arrowLength) * 360);
            float relativeOffset = offsetAngle / (offsetAngle + arrowLength);
            // The arrow's share of the capped gap, turned back into a fraction of a turn for
            // GetArrowedArcPath. Example: arrowCount 3, offsetAngle 0.05, arrowLength 0.05 give
            // segmentSweep 120, actualOffset 36, relativeArrowLength 0.05 and sweepAngle 84.
            float relativeArrowLength = actualOffset * (arrowLength / (offsetAngle + arrowLength)) / 360f;
            // A negative sweep makes each arc run counter-clockwise from the same start angles.
            float sweepAngle = segmentSweep - actualOffset;
            if (!isClockwise)
                sweepAngle *= -1;

            for (int iterator = 0; iterator < arrowCount; iterator++)
            {
                GraphicsPath subPath = GetArrowedArcPath(
                    bounds,
                    arrowThickness,
                    relativeArrowLength,
                    thickness,
                    currentStartAngle,
                    sweepAngle);

                // connect is false, so each arrow stays its own closed figure instead of being
                // joined to the previous one.
                path.AddPath(subPath, false);
                currentStartAngle += segmentSweep;
            }

            return path;
        }

        /// <summary>
        /// Builds one closed arc band ending in an arrow head. thickness sets the band width and
        /// arrowThickness the head width, both as fractions of the radius. The band is centred on
        /// the midline of the head. Example: width 100, thickness 0.2, arrowThickness 0.4 give
        /// radius 50, a band from radius 35 to 45, and a head from 30 to 50 centred on radius 40.
        /// </summary>
        public static GraphicsPath GetArrowedArcPath(RectangleF bounds, float arrowThickness, 
            float relativeArrowLength, float thickness, float startAngle, float sweepAngle)
        {
            GraphicsPath path = new GraphicsPath();

            // Scaled by width and again by width/height, so the relative length is measured
            // against the width-sized square before the final y squash.
            float arrowLength = relativeArrowLength * bounds.Width * (bounds.Width / bounds.Height);

            // Everything is built on a square of side width and squashed to the bounds' height at
            // the end, as in GetClockFacePath.
            RectangleF internalBounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Width);

            float outerArrowThickness = (internalBounds.Width / 2) * thickness;
            float innerArrowThickness = (internalBounds.Width / 2) * arrowThickness;
            // Half of this difference is the margin between the outer arc of the band and the
            // outer edge of the head. In the example it is 10 - 5 = 5 on each side.
            float totalArrowThickness = innerArrowThickness - outerArrowThickness;
            float totalArrowRadius = totalArrowThickness / 2;
            // Rectangle for the outer arc of the band, inset by totalArrowRadius on every side; in
            // the example it is 90 wide, a radius of 45.
            RectangleF totalArrowedBounds = new RectangleF(
                internalBounds.X + totalArrowRadius,
                internalBounds.Y + totalArrowRadius,
                internalBounds.Width - totalArrowThickness,
                internalBounds.Height - totalArrowThickness);
            // Rectangle for the inner arc, inset a further band width; in the example it is 70
            // wide, a radius of 35.
            RectangleF internalTotalArrowedBounds = new RectangleF(
                totalArrowedBounds.X + outerArrowThickness, totalArrowedBounds.Y + outerArrowThickness,
                totalArrowedBounds.Width - outerArrowThickness * 2, totalArrowedBounds.Height - outerArrowThickness * 2);
            PointF center = internalBounds.GetCenterOfRectangle();

            float radius = internalBounds.Width / 2;
            float arrowOuterRadius = radius - innerArrowThickness;
            // Same radius as the outer arc rectangle, in the example 45.
            float totalRadius = radius - totalArrowThickness / 2;
            // Same radius as the inner arc rectangle, in the example 30 + 5 = 35.
            float totalInnerRadius = arrowOuterRadius + totalArrowThickness / 2;

            float endAngle = startAngle + sweepAngle;

            // internalBounds is square, so this only tests the width; a zero or negative width
            // gives an empty path.
            if (internalBounds.Width <= 0 || internalBounds.Height <= 0)
                return path;
            // The outer arc is traced first, from startAngle through sweepAngle, and its end is
            // the joining point for the head lines.
            path.AddArc(totalArrowedBounds, startAngle, sweepAngle);
            // Each point is placed with 90 minus an arc angle, the form RotatePoint takes here for
            // positions along the arcs. The two end points at startAngle close the butt of the
            // band.
            PointF outerEndPoint = center.RotatePoint(90 - startAngle, totalRadius);
            PointF innerEndPoint = center.RotatePoint(90 - startAngle, totalInnerRadius);

            PointF outerStartPoint = center.RotatePoint(90 - endAngle, totalRadius);
            PointF innerStartPoint = center.RotatePoint(90 - endAngle, totalInnerRadius);

            float sign = sweepAngle != 0 ? sweepAngle / Math.Abs(sweepAngle) : 1;

            // At endAngle: the outer head corner at the full radius, and the inner corner at
            // radius - innerArrowThickness.
            PointF midlinePoint = center.RotatePoint(90 - endAngle, radius);
            PointF innerArrowPoint = center.RotatePoint(90 - endAngle, arrowOuterRadius);
            // The head's base point lies midway between its two corners, which is also the band's
            // centre line.
            PointF arrowPoint = center.RotatePoint(90 - endAngle, (arrowOuterRadius + radius) / 2);

            // The tip is moved arrowLength from the base point along the direction -endAngle.
            float arrowDegrees = -endAngle;
            PointF arrowPathPoint = arrowPoint.MoveFromPoint(arrowDegrees, arrowLength);
            // Outer arc end, outer corner, tip, inner corner, then back to the inner arc radius,
            // forming the head.
            path.AddLines(new PointF[] { outerStartPoint, midlinePoint, arrowPathPoint, innerArrowPoint, innerStartPoint });

            // If the band is as wide as the whole inner radius, the inner rectangle has no size
            // and the inner arc is left out. The outline then runs straight back to the butt.
            if (internalTotalArrowedBounds.Width > 0 && internalTotalArrowedBounds.Height > 0)
                path.AddArc(internalTotalArrowedBounds, (startAngle + sweepAngle) % 360, -sweepAngle);
            // The inner arc runs backwards from the end angle to startAngle, and this line closes
            // the butt at the start.
            path.AddLine(innerEndPoint, outerEndPoint);
            path.CloseFigure();

            // The same vertical squash as in GetClockFacePath, with bounds.X/Y kept fixed.
            Matrix m = new Matrix();
            m.Translate(-bounds.X, -bounds.Y, MatrixOrder.Append);
            m.Scale(1, bounds.Height / bounds.Width, MatrixOrder.Append);
            m.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
            path.Transform(m);

            return path;
        }

        /// <summary>
        /// Creates a path in the shape of a wavy band with slanted ends. The relative wave size determines
        /// the wave amplitude as a part of the height, the relative slope determines the x distance between
        /// the upper and lower corner points as a part of the width.
        /// </summary>
        public static GraphicsPath GetWavePath(RectangleF bounds, float relativeWaveSize, float relativeSlope)
        {
            GraphicsPath graphicsPath = new GraphicsPath();

            // The top edge is shifted right by xDif and the bottom edge starts at X, which slants
            // both ends the same way.
            float xDif = bounds.Width * relativeSlope;
            float upperLeftPoint = bounds.X + xDif;
            float lowerLeftPoint = bounds.X;
            float upperRightPoint = bounds.Right;
            float lowerRightPoint = bounds.Right - xDif;
            // The straight ends meet the wave edges at Y + waveAmplitude and Bottom -
            // waveAmplitude, inset from the bounds' edges by the amplitude.
            float waveAmplitude = relativeWaveSize * bounds.Height;

            float barDistance = bounds.Width - xDif;
            // Pushes the control points inward as the slope and amplitude grow; at
            // relativeWaveSize 0.5 the divisor is zero. Example: width 200, height 100,
            // relativeSlope 0.1, relativeWaveSize 0.1 give xDif 20, waveAmplitude 10 and tension
            // 10*20/80 = 2.5. The control points then move 7.5 in from the quarter points of
            // barDistance (180).
            float tension = (waveAmplitude * xDif) / (bounds.Height - waveAmplitude * 2);

            float upperControlPoint1X = upperLeftPoint + barDistance / 4 + tension * 3;
            float upperControlPoint2X = upperRightPoint - barDistance / 4 - tension * 3;

            float lowerControlPoint1X = lowerLeftPoint + barDistance / 4 + tension * 3;
            float lowerControlPoint2X = lowerRightPoint - barDistance / 4 - tension * 3;

            // Traced clockwise: the left slant goes up, the top wave goes right, the right slant
            // goes down, and the bottom wave goes back left.
            graphicsPath.AddLine(lowerLeftPoint, bounds.Bottom - waveAmplitude, upperLeftPoint, bounds.Y + waveAmplitude);
            // Control points at Y - 2 * amplitude and Y + 4 * amplitude make the curve rise in its
            // first half and dip in its second.
            graphicsPath.AddBezier(upperLeftPoint, bounds.Y + waveAmplitude,
                upperControlPoint1X, bounds.Y - waveAmplitude * 2,
                upperControlPoint2X, bounds.Y + waveAmplitude * 4,
                upperRightPoint, bounds.Y + waveAmplitude);
            graphicsPath.AddLine(upperRightPoint, bounds.Y + waveAmplitude, lowerRightPoint, bounds.Bottom - waveAmplitude);
            // The bottom wave is traced right to left, so the control points come in reverse
            // order. Its y offsets mirror the top, which keeps both edges parallel.
            graphicsPath.AddBezier(lowerRightPoint, bounds.Bottom - waveAmplitude,
                lowerControlPoint2X, bounds.Bottom + waveAmplitude * 2,
                lowerControlPoint1X, bounds.Bottom - waveAmplitude * 4,
                lowerLeftPoint, bounds.Bottom - waveAmplitude);

            // The last curve ends at the starting point without CloseFigure, so fills close it
            // implicitly.
            return graphicsPath;
        }

        /// <summary>
        /// Same slanted band as GetWavePath, but each wavy edge is made of two curves meeting at a
        /// middle point. barDistance is therefore half the straight span.
        /// </summary>
        public static GraphicsPath GetDoubleWavePath(RectangleF bounds, float relativeWaveSize, float relativeSlope)
        {
            GraphicsPath graphicsPath = new GraphicsPath();

            float xDif = bounds.Width * relativeSlope;
            // Example: width 200, relativeSlope 0.1 give xDif 20 and barDistance 90, so
            // upperMiddle is X + 110 and lowerMiddle is X + 90.
            float barDistance = (bounds.Width - xDif) / 2;
            float upperMiddle = bounds.X + xDif + barDistance;
            float lowerMiddle = bounds.X + barDistance;
            float upperLeft = bounds.X + xDif;
            float lowerLeft = bounds.X;
            float bottom = bounds.Bottom;
            float top = bounds.Y;
            float upperRight = bounds.Right;
            float lowerRight = bounds.Right - xDif;
            float waveAmplitude = relativeWaveSize * bounds.Height;
            // Unlike GetWavePath, the factor 3 is already folded in here, and the same
            // divisor-zero case occurs at relativeWaveSize 0.5.
            float tension = (waveAmplitude * xDif) / (bounds.Height - waveAmplitude * 2) * 3;

            graphicsPath.AddLine(lowerLeft, bottom - waveAmplitude, upperLeft, top + waveAmplitude);
            // The top edge runs from upperLeft to upperMiddle, then to upperRight, and each curve
            // has the same rise-then-dip shape as GetWavePath.
            graphicsPath.AddBezier(upperLeft, top + waveAmplitude,
                upperLeft + barDistance / 4 + tension, top - waveAmplitude * 2,
                upperMiddle - barDistance / 4 - tension, top + waveAmplitude * 4,
                upperMiddle, top + waveAmplitude);

            graphicsPath.AddBezier(upperMiddle, top + waveAmplitude,
                upperMiddle + barDistance / 4 + tension, top - waveAmplitude * 2,
                upperRight - barDistance / 4 - tension, top + waveAmplitude * 4,
                upperRight, top + waveAmplitude);
            graphicsPath.AddLine(upperRight, top + waveAmplitude, lowerRight, bottom - waveAmplitude);
            // The bottom edge runs back right to left through lowerMiddle, with control points
            // mirrored around the middle point.
            graphicsPath.AddBezier(lowerRight, bottom - waveAmplitude,
                lowerRight - barDistance / 4 - tension, bottom + waveAmplitude * 2,
                lowerMiddle + barDistance / 4 + tension, bottom - waveAmplitude * 4,
                lowerMiddle, bottom - waveAmplitude);
            graphicsPath.AddBezier(lowerMiddle, bottom - waveAmplitude,
                lowerMiddle - barDistance / 4 - tension, bottom + waveAmplitude * 2,
                lowerLeft + barDistance / 4 + tension, bottom - waveAmplitude * 4,
                lowerLeft, bottom - waveAmplitude);

            return graphicsPath;
        }

        /// <summary>
        /// Traces one outline of a band that runs right along row 0, down the right side, left
        /// along row 1, down the left side and so on. It ends in an arrow head on the last row,
        /// pointing right on even-indexed and left on odd-indexed rows. The first loop walks down
        /// one side of the band and the second walks back up the other, so the outline is one
        /// continuous figure. With one row only the row-0 branches run and no head is drawn; with
        /// zero rows both loops are skipped and the path is empty.
        /// </summary>
        public static GraphicsPath GetMultiRowArrowUpDown(RectangleF bounds, int rows, 
            float lineThickness = 1, float arrowLength = 0.25f, float arrowThickness = 1, float relativeRounding = 1)
        {
            GraphicsPath path = new GraphicsPath();

            float rowHeight = bounds.Height / rows;
            // lineThickness and arrowThickness are fractions of the row height; the band also uses
            // lineWidth as the width of its vertical connectors.
            float lineWidth = rowHeight * lineThickness;
            float arrowWidth = rowHeight * arrowThickness;
            float arrowPointLength = bounds.Width * arrowLength;
            // Outer corners use this radius unclamped, while inner corners use rounding. rounding
            // is capped at half the gap between bands in a row, so inner arcs can't cross into the
            // band's free space.
            float maximumRounding = lineWidth * relativeRounding;
            // Example: height 90, 3 rows, lineThickness 0.5, relativeRounding 1 give rowHeight 30,
            // lineWidth 15, a gap of 7.5 above and below each band, rounding 7.5 and
            // maximumRounding 15.
            float rounding = Math.Min((rowHeight - lineWidth) / 2, maximumRounding);

            for (int i = 0; i < rows; i++)
            {
                float rowTop = bounds.Y + i * (bounds.Height / rows);
                // Centres the band vertically inside its row; lineHeightMin and lineHeightMax are
                // its top and bottom, and the head is centred on the same row midline.
                float arrowVerticalInset = (rowHeight - lineWidth) / 2;
                float lineHeightMin = rowTop + arrowVerticalInset;
                float lineHeightMax = rowTop + lineWidth + arrowVerticalInset;
                float arrowHeightMid = rowTop + rowHeight / 2;
                float arrowHeightMin = rowTop + (rowHeight - arrowWidth) / 2;
                float arrowHeightMax = arrowHeightMin + arrowWidth;
                float rowBottom = rowTop + rowHeight;

                // Row 0 starts at the band's left end, runs along its top edge, rounds the
                // top-right corner and goes down the right connector to the row's bottom.
                if (i == 0)
                {
                    path.AddLine(bounds.X, lineHeightMin, bounds.Right - maximumRounding, lineHeightMin);
                    if (maximumRounding > 0)
                    {
                        path.AddArc(bounds.Right - maximumRounding * 2, lineHeightMin, maximumRounding * 2, maximumRounding * 2, 270, 90);
                    }
                    path.AddLine(bounds.Right, lineHeightMin + maximumRounding, bounds.Right, rowBottom);
                }
                else if (i == rows - 1)
                {
                    // On the last row, odd rows travel left and so end in a left-pointing head.
                    // The outline runs along the band's bottom edge, out to the lower barb and
                    // then to the tip at bounds.X.
                    if (i % 2 == 1)
                    {
                        path.AddLine(bounds.Right, rowTop, bounds.Right, lineHeightMax - maximumRounding);
                        if (maximumRounding > 0)
                        {
                            path.AddArc(bounds.Right - maximumRounding * 2, lineHeightMax - maximumRounding * 2, maximumRounding * 2, maximumRounding * 2, 0, 90);
                        }
                        // The outline stops arrowPointLength short of the left edge, where the
                        // head begins.
                        path.AddLine(
                            bounds.Right - maximumRounding,
                            lineHeightMax,
                            bounds.X + arrowPointLength,
                            lineHeightMax);
                        path.AddLine(bounds.X + arrowPointLength, lineHeightMax, bounds.X + arrowPointLength, arrowHeightMax);
                        path.AddLine(bounds.X + arrowPointLength, arrowHeightMax, bounds.X, arrowHeightMid);
                    }
                    else
                    {
                        // Even last rows come down the inner side of the left connector, turn
                        // along the band's top edge and end at a right-pointing tip on
                        // bounds.Right.
                        path.AddLine(bounds.X + lineWidth, rowTop, bounds.X + lineWidth, lineHeightMin - rounding);
                        if (rounding > 0)
                        {
                            path.AddArc(bounds.X + lineWidth, lineHeightMin - rounding * 2, rounding * 2, rounding * 2, 180, -90);
                        }
                        path.AddLine(bounds.X + lineWidth + rounding, lineHeightMin, bounds.Right - arrowPointLength, lineHeightMin);
                        path.AddLine(bounds.Right - arrowPointLength, lineHeightMin, bounds.Right - arrowPointLength, arrowHeightMin);
                        path.AddLine(bounds.Right - arrowPointLength, arrowHeightMin, bounds.Right, arrowHeightMid);
                    }
                }
                else
                {
                    // Middle odd rows carry the band leftward: down the right connector, along the
                    // bottom edge and around the inner corner. They then go down the inner side of
                    // the left connector to just above the next row's band.
                    if (i % 2 == 1)
                    {
                        path.AddLine(bounds.Right, rowTop, bounds.Right, lineHeightMax - maximumRounding);
                        if (maximumRounding > 0)
                        {
                            path.AddArc(bounds.Right - maximumRounding * 2, lineHeightMax - maximumRounding * 2, maximumRounding * 2, maximumRounding * 2, 0, 90);
                        }
                        path.AddLine(bounds.Right - maximumRounding, lineHeightMax, bounds.X + lineWidth + rounding, lineHeightMax);
                        if (rounding > 0)
                        {
                            path.AddArc(bounds.X + lineWidth, lineHeightMax, rounding * 2, rounding * 2, 270, -90);
                        }
                        // The end point is the next row's lineHeightMin minus rounding, where the
                        // following even row's first line begins.
                        path.AddLine(bounds.X + lineWidth, lineHeightMax + rounding, bounds.X + lineWidth, rowTop + rowHeight + arrowVerticalInset - rounding);
                    }
                    else if (i % 2 == 0)
                    {
                        // Middle even rows carry the band rightward: down the inner side of the
                        // left connector, along the top edge, and around the outer top-right
                        // corner into the right connector.
                        path.AddLine(bounds.X + lineWidth, rowTop, bounds.X + lineWidth, lineHeightMin - rounding);
                        if (rounding > 0)
                        {
                            path.AddArc(bounds.X + lineWidth, lineHeightMin - rounding * 2, rounding * 2, rounding * 2, 180, -90);
                        }
                        path.AddLine(bounds.X + lineWidth + rounding, lineHeightMin, bounds.Right - maximumRounding, lineHeightMin);
                        if (maximumRounding > 0)
                        {
                            path.AddArc(bounds.Right - maximumRounding * 2, lineHeightMin, maximumRounding * 2, maximumRounding * 2, 270, 90);
                        }
                        path.AddLine(bounds.Right, lineHeightMin + maximumRounding, bounds.Right, rowBottom);
                    }
                }
            }
            // Walks the rows in reverse, tracing the opposite side of the band from the tip back
            // to the start; each branch mirrors its counterpart in the first loop.
            for (int i = rows - 1; i >= 0; i--)
            {
                float rowTop = bounds.Y + i * (bounds.Height / rows);
                float arrowVerticalInset = (rowHeight - lineWidth) / 2;
                float lineHeightMin = rowTop + arrowVerticalInset;
                float lineHeightMax = rowTop + lineWidth + arrowVerticalInset;
                float arrowHeightMid = rowTop + rowHeight / 2;
                float arrowHeightMin = rowTop + (rowHeight - arrowWidth) / 2;
                float arrowHeightMax = arrowHeightMin + arrowWidth;
                float rowBottom = rowTop + rowHeight;

                // Row 0 finishes up the inner side of the right connector, along the band's bottom
                // edge to bounds.X, and up the flat left end. This ends at the point where the
                // first loop began.
                if (i == 0)
                {
                    path.AddLine(bounds.Right - lineWidth, rowBottom, bounds.Right - lineWidth, lineHeightMax + rounding);
                    if (rounding > 0)
                    {
                        path.AddArc(bounds.Right - lineWidth- rounding * 2, lineHeightMax, rounding * 2, rounding * 2, 0, -90);
                    }
                    path.AddLine(bounds.Right - lineWidth - rounding, lineHeightMax, bounds.X, lineHeightMax);
                    path.AddLine(bounds.X, lineHeightMax, bounds.X, lineHeightMin);
                }
                else if (i == rows - 1)
                {
                    // The other half of a left-pointing head: from the tip to the upper barb, then
                    // along the band's top edge and up the inner side of the right connector.
                    if (i % 2 == 1)
                    {
                        path.AddLine(bounds.X, arrowHeightMid, bounds.X + arrowPointLength, arrowHeightMin);
                        path.AddLine(bounds.X + arrowPointLength, arrowHeightMin, bounds.X + arrowPointLength, lineHeightMin);
                        path.AddLine(bounds.X + arrowPointLength, lineHeightMin, bounds.Right - lineWidth - rounding, lineHeightMin);
                        if (rounding > 0)
                        {
                            path.AddArc(bounds.Right - lineWidth - rounding * 2, lineHeightMin - rounding * 2, rounding * 2, rounding * 2, 90, -90);
                        }
                        path.AddLine(bounds.Right - lineWidth, lineHeightMin - rounding, bounds.Right - lineWidth, rowTop);
                    }
                    else
                    {
                        // The other half of a right-pointing head: from the tip to the lower barb,
                        // then along the bottom edge, around the outer bottom-left corner and up
                        // the left connector.
                        path.AddLine(bounds.Right, arrowHeightMid, bounds.Right - arrowPointLength, arrowHeightMax);
                        path.AddLine(bounds.Right - arrowPointLength, arrowHeightMax, bounds.Right - arrowPointLength, lineHeightMax);
                        path.AddLine(bounds.Right - arrowPointLength, lineHeightMax, bounds.Left + maximumRounding, lineHeightMax);
                        if (maximumRounding > 0)
                        {
                            path.AddArc(bounds.X, lineHeightMax - maximumRounding * 2, maximumRounding * 2, maximumRounding * 2, 90, 90);
                        }
                        path.AddLine(bounds.X, lineHeightMax - maximumRounding, bounds.X, rowTop);
                    }
                }
                else
                {
                    // Middle odd rows go up the left connector, around the outer top-left corner,
                    // along the top edge and up the inner side of the right connector.
                    if (i % 2 == 1)
                    {
                        path.AddLine(bounds.X, rowBottom, bounds.X, lineHeightMin + maximumRounding);

                        if (maximumRounding > 0)
                        {
                            path.AddArc(bounds.X, lineHeightMin, maximumRounding * 2, maximumRounding * 2, 180, 90);
                        }
                        path.AddLine(bounds.X + maximumRounding, lineHeightMin, bounds.Right - lineWidth - rounding, lineHeightMin);
                        if (rounding > 0)
                        {
                            path.AddArc(bounds.Right - lineWidth - rounding * 2, lineHeightMin - rounding * 2, rounding * 2, rounding * 2, 90, -90);
                        }
                        path.AddLine(bounds.Right - lineWidth, lineHeightMin - rounding, bounds.Right - lineWidth, rowTop);
                    }
                    else if (i % 2 == 0)
                    {
                        // Middle even rows go up the inner side of the right connector, along the
                        // bottom edge, around the outer bottom-left corner and up the left
                        // connector.
                        path.AddLine(bounds.Right - lineWidth, rowBottom, bounds.Right - lineWidth, lineHeightMax + rounding);
                        if (rounding > 0)
                        {
                            path.AddArc(bounds.Right - lineWidth - rounding * 2, lineHeightMax, rounding * 2, rounding * 2, 0, -90);
                        }
                        path.AddLine(bounds.Right - lineWidth - rounding, lineHeightMax, bounds.X + maximumRounding, lineHeightMax);
                        if (maximumRounding > 0)
                        {
                            path.AddArc(bounds.X, lineHeightMax - maximumRounding * 2, maximumRounding * 2, maximumRounding * 2, 90, 90);
                        }
                        path.AddLine(bounds.X, lineHeightMax - maximumRounding, bounds.X, rowTop);
                    }
                }
            }

            // The figure is left open; its last point matches the first, and fills close it
            // implicitly.
            return path;
        }

        /// <summary>
        /// The outline is stored in unit coordinates from 0 to 1 and is stretched to the bounds, so
        /// its proportions follow the bounds' aspect ratio.
        /// </summary>
        public static GraphicsPath GetHand(RectangleF bounds)
        {
            // The type array must hold one entry per point. After the start point every entry is a
            // cubic Bezier point, so the points after the first form groups of three. The last
            // entry also closes the subpath.
            GraphicsPath graphicsPath = new GraphicsPath(
                new PointF[]
                {
                    new PointF(0.02744093f,0.02947033f),
                        new PointF(0.02744093f,0.02947033f),
                        new PointF(0.02744093f,0.02947033f),
                        new PointF(0.02744093f,0.02947033f),
                        new PointF(0.05368109f,-2.473826E-10f),
                        new PointF(0.09543306f,0.00140558f),
                        new PointF(0.1202165f,0.03265631f),
                        new PointF(0.2041142f,0.1384028f),
                        new PointF(0.2880315f,0.2441727f),
                        new PointF(0.3719291f,0.3499191f),
                        new PointF(0.3754134f,0.3543233f),
                        new PointF(0.3771063f,0.3603907f),
                        new PointF(0.3808661f,0.3640921f),
                        new PointF(0.3825984f,0.3658256f),
                        new PointF(0.3873819f,0.3657319f),
                        new PointF(0.3876378f,0.3630379f),
                        new PointF(0.3901378f,0.334856f),
                        new PointF(0.4011811f,0.3074706f),
                        new PointF(0.4238386f,0.2939771f),
                        new PointF(0.4238386f,0.2939771f),
                        new PointF(0.4238386f,0.2939771f),
                        new PointF(0.4238386f,0.2939771f),
                        new PointF(0.4561023f,0.274744f),
                        new PointF(0.495748f,0.2904397f),
                        new PointF(0.5118898f,0.3288355f),
                        new PointF(0.5138385f,0.3334504f),
                        new PointF(0.5155708f,0.338206f),
                        new PointF(0.5177165f,0.3426804f),
                        new PointF(0.5178346f,0.3429381f),
                        new PointF(0.5185039f,0.3428678f),
                        new PointF(0.5184448f,0.3425633f),
                        new PointF(0.5125f,0.3029025f),
                        new PointF(0.5328149f,0.2633588f),
                        new PointF(0.566063f,0.252817f),
                        new PointF(0.566063f,0.252817f),
                        new PointF(0.566063f,0.252817f),
                        new PointF(0.566063f,0.252817f),
                        new PointF(0.6009251f,0.2417598f),
                        new PointF(0.6370866f,0.266662f),
                        new PointF(0.6463779f,0.3081734f),
                        new PointF(0.6474212f,0.3128119f),
                        new PointF(0.6484448f,0.3174268f),
                        new PointF(0.6494882f,0.3220652f),
                        new PointF(0.6494882f,0.3220652f),
                        new PointF(0.6494882f,0.3220652f),
                        new PointF(0.6494882f,0.3220652f),
                        new PointF(0.6548818f,0.2938365f),
                        new PointF(0.6733071f,0.2701759f),
                        new PointF(0.6984645f,0.263148f),
                        new PointF(0.6984645f,0.263148f),
                        new PointF(0.6984645f,0.263148f),
                        new PointF(0.6984645f,0.263148f),
                        new PointF(0.7336023f,0.253309f),
                        new PointF(0.7596456f,0.2838803f),
                        new PointF(0.7773622f,0.3212922f),
                        new PointF(0.818996f,0.4092112f),
                        new PointF(0.8842323f,0.4794902f),
                        new PointF(0.9231496f,0.5693068f),
                        new PointF(1,0.7467613f),
                        new PointF(0.9137795f,0.8359219f),
                        new PointF(0.781496f,0.9044205f),
                        new PointF(0.7743307f,0.9081219f),
                        new PointF(0.5465748f,0.9999999f),
                        new PointF(0.447185f,0.9570829f),
                        new PointF(0.3323031f,0.9074659f),
                        new PointF(0.2172441f,0.8583878f),
                        new PointF(0.1022638f,0.8090519f),
                        new PointF(0.06832676f,0.7944807f),
                        new PointF(0.05055117f,0.7495021f),
                        new PointF(0.06279526f,0.7090917f),
                        new PointF(0.06279526f,0.7090917f),
                        new PointF(0.06279526f,0.7090917f),
                        new PointF(0.06279526f,0.7090917f),
                        new PointF(0.07503936f,0.6686813f),
                        new PointF(0.1128543f,0.6475507f),
                        new PointF(0.146811f,0.6621219f),
                        new PointF(0.2203937f,0.6937006f),
                        new PointF(0.2923622f,0.7312062f),
                        new PointF(0.367559f,0.756858f),
                        new PointF(0.3802756f,0.7611919f),
                        new PointF(0.4019291f,0.7654321f),
                        new PointF(0.4069094f,0.7508609f),
                        new PointF(0.4138582f,0.73048f),
                        new PointF(0.4003149f,0.7066788f),
                        new PointF(0.3912205f,0.687516f),
                        new PointF(0.2478937f,0.3858317f),
                        new PointF(0.255748f,0.4309743f),
                        new PointF(0.02478345f,0.1398786f),
                        new PointF(-1.250737E-08f,0.1086513f),
                        new PointF(0.001200775f,0.05896408f),
                        new PointF(0.02744093f,0.02947033f),
                },

                new byte[]
                {
                        (byte)PathPointType.Start,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,

                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,

                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,

                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,

                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,

                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,

                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,

                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,

                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)PathPointType.Bezier3,
                        (byte)(PathPointType.CloseSubpath | PathPointType.Bezier3)}
                );

            // Scaling on an identity matrix followed by an appended translation maps unit point
            // (x, y) to (X + x * width, Y + y * height).
            Matrix m = new Matrix();
            m.Scale(bounds.Width, bounds.Height);
            m.Translate(bounds.X, bounds.Y, MatrixOrder.Append);
            graphicsPath.Transform(m);

            return graphicsPath;
        }
    }
}
