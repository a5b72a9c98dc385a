/*
 * Converts a parsed SVG path, a sequence of command and coordinate parts, into a GDI+
 * GraphicsPath. FillPointsAndTypes walks the parts once and fills parallel lists of points and
 * PathPointType bytes. While walking, it turns quadratic curves into cubic Beziers through
 * ConvertQuadraticToCubic and elliptical arcs into GDI+ arc segments through CreateEllipticalArc.
 * ConvertPath then scales those raw points into the target bounds, applies an optional per-point
 * operation and builds the path. GetBounds reuses the same walk to measure the unscaled extent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using RenneTo.Svg;
using GarreTix.Common.Geometry;

namespace ElleRen.Svg;
public static class SvgPathConverter
{
	/// <summary>
	/// Converts the given path.
	/// </summary>
	/// <param name="svgPath">The path to convert.</param>
	/// <param name="bounds">The rectangle which bounds the path.</param>
	/// <param name="sourceBounds">The rectangle area in the SVG document that originally specified bounds the path.</param>
	/// <param name="pathFillMode">The fill mode to use for the resulting path.</param>
	/// <param name="pointOperation">An operator to apply to every single point in the path, which is used to e.g. apply a margin.</param>
	/// <returns>A graphics path.</returns>
	public static GraphicsPath ConvertPath( SvgPath svgPath, RectangleF bounds, Rectangle? sourceBounds = null, FillMode pathFillMode = FillMode.Alternate, Func<PointF, PointF>? pointOperation = null )
	{
		List<PointF> points = [];
		List<byte> types = [];
		
		// The two lists stay index-aligned, because GraphicsPath needs arrays of equal length in
		// which each type byte describes the point at the same index.
		FillPointsAndTypes(points, types, svgPath);

		if( points.Count == 0 )
		{
			// An empty walk still yields a path with the requested fill mode, and returning here
			// keeps Min and Max from running on an empty list.
			return new GraphicsPath(pathFillMode);
		}
		
		// Make sure all path points fit into the given bounds (scale path to given bounds)
		if( sourceBounds is null )
		{
			// Without source bounds the path is stretched over bounds using its own extent.
			// Example: x values from 10 to 30 mapped into X=0, Width=100 turn x=20 into 0 +
			// (20-10)/20*100 = 50.
			float minX = points.Min(p => p.X);
			float minY = points.Min(p => p.Y);
			float maxX = points.Max(p => p.X);
			float maxY = points.Max(p => p.Y);
			// A zero extent, such as a purely horizontal line with a single Y, uses 1 as the
			// divisor, so every point on that axis lands on bounds.X or bounds.Y.
			float unitX = maxX == minX ? 1 : maxX - minX;
			float unitY = maxY == minY ? 1 : maxY - minY;
			for( int i = 0; i < points.Count; i++ )
			{
				points[i] = new(
					bounds.X + (((float)points[i].X - minX) / unitX * bounds.Width),
					bounds.Y + (((float)points[i].Y - minY) / unitY * bounds.Height)
				);
			}
		}
		else
		{
			// With source bounds, the given SVG area maps onto bounds and the path's own extent is
			// ignored, so points keep their place inside that area. Example: sourceBounds
			// (0,0,24,24) into a width of 48 turns x=12 into 24.
			int minX = sourceBounds.Value.X;
			int minY = sourceBounds.Value.Y;
			float unitX = sourceBounds.Value.Width == 0 ? 1 : sourceBounds.Value.Width;
			float unitY = sourceBounds.Value.Height == 0 ? 1 : sourceBounds.Value.Height;
			for( int i = 0; i < points.Count; i++ )
			{
				points[i] = new(
					bounds.X + ((points[i].X - minX) / unitX * bounds.Width),
					bounds.Y + ((points[i].Y - minY) / unitY * bounds.Height)
				);
			}
		}
		
		// Apply point operation like margin
		if( pointOperation is not null )
		{
			// The operation runs after scaling, so it receives target coordinates.
			for( int i = 0; i < points.Count; i++ )
			{
				points[i] = pointOperation(points[i]);
			}
		}
		
		return new GraphicsPath(points.ToArray(), types.ToArray(), pathFillMode);
	}
	
	private static void FillPointsAndTypes( List<PointF> points, List<byte> types, SvgPath svgPath )
	{
		// mode selects whether the next value is read as X (0) or Y (1). qX and qY hold the base
		// point that relative values are added to, and newX and newY build the current pair.
		// currentCoordIdx counts values since the last plain command, and lastPoint is the start
		// of the current subpath.
		int mode = 0;
		bool relative = false;
		bool horFlag = false;
		bool reflection = false;
		bool ellipseArc = false;
		bool quadCurve = false;
		List<float> arcCoords = [];
		List<float> quadCoords = [];
		float newX = 0;
		float newY = 0;
		float qX = 0;
		float qY = 0;
		
		int currentCoordIdx = 0;
		PointF lastPoint = PointF.Empty;
		PathPointType currentType = PathPointType.Start;
		
		foreach( PathPart part in svgPath.Parts )
		{
			if( part is PathCommandPart commandPart )
			{
				// Every command resets the flags from its letter. Arcs and quadratics only clear
				// their buffer, so mode, horFlag and currentCoordIdx keep the values left by the
				// earlier command.
				currentType = ConvertPathPointType(commandPart);
				relative = IsRelative(commandPart);
				reflection = IsReflection(commandPart);
				ellipseArc = IsArc(commandPart);
				quadCurve = IsQuadratic(commandPart);
				if( ellipseArc )
				{
					arcCoords.Clear();
				}
				else if( quadCurve )
				{
					quadCoords.Clear();
				}
				else
				{
					horFlag = false;
					mode = 0;
					currentCoordIdx = 0;
					// h and v carry a single value. For h, horFlag makes the X emit a point at
					// once, using the last Y. For v, mode starts at 1 so the value is read as Y,
					// with X taken from the last point. Both read points[^1], so they need a point
					// emitted before them.
					if( commandPart.Command.Equals("h", StringComparison.CurrentCultureIgnoreCase) )
					{
						horFlag = true;
						PointF lPoint = points[^1];
						newY = lPoint.Y;
						qY = newY;
					}
					else if( commandPart.Command.Equals("v", StringComparison.CurrentCultureIgnoreCase) )
					{
						horFlag = true;
						qX = points[^1].X;
						newX = qX;
						mode = 1;
					}
					// z marks the last emitted point as closing its figure by adding the
					// CloseSubpath bit to its type. It also moves the base point back to the
					// subpath start, so later relative values continue from there.
					if( currentType == PathPointType.CloseSubpath )
					{
						types[^1] += (byte)PathPointType.CloseSubpath;
						newX = qX = lastPoint.X;
						newY = qY = lastPoint.Y;
					}
				}
			}
			else if( part is PathCoordinatePart coordinatePart )
			{
				if( quadCurve )
				{
					quadCoords.Add(GetPathCoordinate(coordinatePart));
					// Both q and t collect four values here, a control point and then an end
					// point. Relative values are offsets from the start point of the segment.
					if( quadCoords.Count == 4 )
					{
						// Quadratic to cubic conversion
						PointF startPoint = points[^1];
						PointF controlPoint = relative ? new(quadCoords[0] + startPoint.X, quadCoords[1] + startPoint.Y) : new(quadCoords[0], quadCoords[1]);
						PointF endPoint = relative ? new(quadCoords[2] + startPoint.X, quadCoords[3] + startPoint.Y) : new(quadCoords[2], quadCoords[3]);
						// A zero-length segment adds no points, but the base point still moves to
						// its end.
						if( startPoint != endPoint )
						{
							try
							{
								// Converting a Quadratic Bezier Segment to a Cubic One
								(PointF cubicStart, PointF cubicCp1, PointF cubicCp2, PointF cubicEnd) = ConvertQuadraticToCubic(startPoint, controlPoint, endPoint);
								// The cubic start equals the current last point, so only the two
								// control points and the end are added, each with type 3 (Bezier).
								points.Add(cubicCp1);
								points.Add(cubicCp2);
								points.Add(cubicEnd);
								types.AddRange([3, 3, 3]);
							}
							catch
							{
								// Very unlikely, but don't let this blow up
							}
						}
						newX = qX = endPoint.X;
						newY = qY = endPoint.Y;
						quadCoords.Clear();
					}
				}
				else if( ellipseArc )
				{
					arcCoords.Add(GetPathCoordinate(coordinatePart));
					// The seven arc values follow SVG order: rx, ry, x-axis rotation, large-arc
					// flag, sweep flag, x, y. Each flag counts as set only when it equals exactly
					// 1.
					if( arcCoords.Count == 7 )
					{
						// Parameters: StartPoint, EndPoint, Rx, Ry, Angle, LargeArc, Sweep
						PointF startPoint = points[^1];
						PointF endPoint = relative ? new(arcCoords[5] + startPoint.X, arcCoords[6] + startPoint.Y) : new(arcCoords[5], arcCoords[6]);
						if( startPoint != endPoint )
						{
							try
							{
								GraphicsPath? arcPath = CreateEllipticalArc(startPoint, endPoint, arcCoords[0], arcCoords[1], arcCoords[2], arcCoords[3] == 1, arcCoords[4] == 1);
								if( arcPath is not null )
								{
									PointF[] pathPoints = arcPath.PathPoints;
									byte[] pathTypes = arcPath.PathTypes;
									// The first point of the arc path is the arc start, which is
									// already the last point, so it is skipped. The remaining
									// types come from GDI+.
									points.AddRange(pathPoints.Skip(1));
									types.AddRange(pathTypes.Skip(1));
								}
							}
							catch
							{
								// Very unlikely, but don't let this blow up
							}
						}
						newX = qX = endPoint.X;
						newY = qY = endPoint.Y;
						arcCoords.Clear();
					}
				}
				else
				{
					// For s, every fourth value starts a new segment whose first control point is
					// generated before reading. If the previous point is a start or line point
					// (type 0 or 1), that point is copied. Otherwise the control point comes from
					// the last two points through Line.GetPointOfLine(2).
					if( currentType == PathPointType.Bezier && reflection && currentCoordIdx % 4 == 0 )
					{
						if(types[^1] ==1 || types[^1] == 0)
						{
							//simple reflection
							points.Add( points[^1]);
							types.Add(3);
						}
						else if(points.Count<2)
						{
							points.Add( points[^1]);
							types.Add(3);
						}
						else
						{
							//pointOfReflection
							var pointOfReflection = new Line( points[^2], points[^1]).GetPointOfLine(2);
							points.Add(pointOfReflection);
							types.Add(3);
						}

					}


					// A point is added only when the Y value arrives, except with h. There, mode++
					// followed by the wrap-around below returns mode to 0, so every h value is
					// read as another X.
					switch( mode )
					{
						case 0: // X
							if( relative )
							{
								newX = qX + GetPathCoordinate(part);
							}
							else
							{
								newX = GetPathCoordinate(part);
							}
							if( horFlag )
							{
								points.Add(new PointF(newX, newY));
								types.Add((byte)currentType);
								mode++;
							}

							break;
						
						case 1: // Y
							if( relative )
							{
								newY = qY + GetPathCoordinate(part);
							}
							else
							{
								newY = GetPathCoordinate(part);
							}
							points.Add(new PointF(newX, newY));
							types.Add((byte)currentType);
							// After the first pair of an m, currentType becomes Line, so further
							// pairs act as implicit line-to points. lastPoint keeps the subpath
							// start for z.
							if( currentType == PathPointType.Start )
							{
								lastPoint = points.Last();
								currentType = PathPointType.Line;
							}

							break;
					}
					mode = (mode + 1) % 2;
					currentCoordIdx++;
					// All relative values of a Bezier segment are offsets from that segment's
					// start, so the base point only advances once the segment is complete: after 6
					// values for c and after 4 for s. Example: relative c at (10,10) adds (10,10)
					// to all three points, and the base point then moves to the end point.
					if( currentType == PathPointType.Bezier)
					{
						if(reflection)
						{
							if(currentCoordIdx % 4 == 0 )
							{
							qX = newX;
							qY = newY;
							}
						}
						else if( currentCoordIdx % 6 == 0 )
						{
							qX = newX;
							qY = newY;
						}
					}
					else
					{
						qX = newX;
						qY = newY;
					}
				}
			}
		}
		
		// Remove a starting point that doesn't refer to the position
		while (types.Count > 0 && types[^1] == (byte)PathPointType.Start)
		{
			points.RemoveAt(points.Count - 1);
			types.RemoveAt(types.Count - 1);
		}
	}
	
	/// <summary>
	/// Converts a quadratic bezier curve to a cubic one.
	/// </summary>
	/// <param name="p0">Initial point of the quadratic curve.</param>
	/// <param name="p1">Control point of the quadratic curve.</param>
	/// <param name="p2">Final point of the quadratic curve.</param>
	/// <returns>The 4 points of the cubic curve equivalent to the given points.</returns>
	public static (PointF CubicStart, PointF CubicCp1, PointF CubicCp2, PointF CubicEnd) ConvertQuadraticToCubic( PointF p0, PointF p1, PointF p2 )
	{
		// Converting a Quadratic Bezier Segment to a Cubic One
		const float lambda = 0.6666667f;
		// Each cubic control point lies two thirds of the way from an endpoint toward the
		// quadratic control point. Example: p0 (0,0), p1 (3,3) and p2 (6,0) give cp1 (2,2) and cp2
		// (4,2).
		PointF cp1 = new(p0.X + lambda * (p1.X - p0.X), p0.Y + lambda * (p1.Y - p0.Y));
		PointF cp2 = new(p2.X + lambda * (p1.X - p2.X), p2.Y + lambda * (p1.Y - p2.Y));
		return (p0, cp1, cp2, p2);
	}
	
	/// <summary>
	/// Gets the bounds that surround the given path exactly, including relative commands.
	/// </summary>
	/// <param name="path">The path for which the bounds should be calculated.</param>
	/// <returns>The bounding rectangle that surrounds the points in the given path.</returns>
	public static RectangleF GetBounds( SvgPath path )
	{
		// The result is in raw SVG coordinates with relative offsets resolved. Bezier control
		// points are included, so the box can be larger than the drawn curve.
		if( path == null || path.Parts.Count == 0 )
		{
			return RectangleF.Empty;
		}
		List<PointF> points = [];
		List<byte> types = [];
		FillPointsAndTypes(points, types, path);
		if( points.Count == 0 )
		{
			return RectangleF.Empty;
		}
		return RectangleF.FromLTRB(
			points.Min(p => p.X),
			points.Min(p => p.Y),
			points.Max(p => p.X),
			points.Max(p => p.Y)
		);
	}
	
	/// <summary>
	/// A command counts as relative when it is already lowercase.
	/// </summary>
	private static bool IsRelative( PathCommandPart part ) => part.Command == part.Command.ToLower();
	
	private static bool IsReflection( PathCommandPart part ) => part.Command.Equals("s", StringComparison.CurrentCultureIgnoreCase) || part.Command.Equals("t", StringComparison.CurrentCultureIgnoreCase);
	
	private static bool IsArc( PathCommandPart part ) => part.Command.Equals("a", StringComparison.CurrentCultureIgnoreCase);
	
	private static bool IsQuadratic( PathCommandPart part ) => part.Command.Equals("q", StringComparison.CurrentCultureIgnoreCase) || part.Command.Equals("t", StringComparison.CurrentCultureIgnoreCase);
	
	private static float GetPathCoordinate( PathPart part ) => part is PathCoordinatePart coordinatePart ? (float)coordinatePart.Value : 0;

	private static PathPointType ConvertPathPointType(PathPart part)
	{
		// The s, t, q and a commands all map to Bezier, and any unknown letter falls back to
		// Start.
		return part is PathCommandPart commandPart
			? commandPart.Command.ToLower() switch
			{
				"m" => PathPointType.Start,
				"c" or "s" => PathPointType.Bezier,
				"h" or "l" or "v" => PathPointType.Line,
				"z" => PathPointType.CloseSubpath,
				"q" or "t" => PathPointType.Bezier,
				"a" => PathPointType.Bezier,
				_ => PathPointType.Start
			}
			: PathPointType.Start;
	}

	/// <summary>
	/// Converts SVG endpoint arc parameters into center form and lets AddArc build the curve. It
	/// returns null for a non-positive radius, and the caller then adds nothing.
	/// </summary>
	private static GraphicsPath? CreateEllipticalArc( PointF startPoint, PointF endPoint, float xRadius, float yRadius, float angle, bool largeArcFlag, bool sweepFlag )
	{
		if( xRadius <= 0 || yRadius <= 0 )
		{
			return null;
		}
		float angleRadians = angle * (float)Math.PI / 180f;
		PointF halfDistance = new((startPoint.X - endPoint.X) / 2, (startPoint.Y - endPoint.Y) / 2);
		PointF x1Y1 = new((float)(Math.Cos(angleRadians) * halfDistance.X + Math.Sin(angleRadians) * halfDistance.Y), (float)(-Math.Sin(angleRadians) * halfDistance.X + Math.Cos(angleRadians) * halfDistance.Y));
		float xyValue = (float)(Math.Pow(x1Y1.X, 2) / Math.Pow(xRadius, 2) + Math.Pow(x1Y1.Y, 2) / Math.Pow(yRadius, 2));
		// When the radii are too small to reach both endpoints, both are scaled by the square root
		// of the sum so that the ellipse just fits. Example: endpoints 20 apart horizontally with
		// rx=ry=5 give a sum of 4, and the radii become 10.
		if( xyValue > 1 )
		{
			// Ensure value
			xRadius *= (float)Math.Sqrt(xyValue);
			yRadius *= (float)Math.Sqrt(xyValue);
		}
		// The sign picks one of the two possible centers. rest is clamped to zero so that rounding
		// below zero after scaling doesn't produce NaN.
		float flagFactor = largeArcFlag == sweepFlag ? -1 : 1;
		float rest = (float)((Math.Pow(xRadius, 2) * Math.Pow(yRadius, 2) - Math.Pow(xRadius, 2) * Math.Pow(x1Y1.Y, 2) - Math.Pow(yRadius, 2) * Math.Pow(x1Y1.X, 2))
			/ (Math.Pow(xRadius, 2) * Math.Pow(x1Y1.Y, 2) + Math.Pow(yRadius, 2) * Math.Pow(x1Y1.X, 2)));
		rest = rest < 0 ? 0 : rest;
		float result = flagFactor * (float)Math.Sqrt(rest);
		PointF cxCy0 = new(result * (xRadius * x1Y1.Y / yRadius), result * (-(yRadius * x1Y1.X) / xRadius));
		PointF center = new((float)(Math.Cos(angleRadians) * cxCy0.X - Math.Sin(angleRadians) * cxCy0.Y) + (startPoint.X + endPoint.X) / 2, (float)(Math.Sin(angleRadians) * cxCy0.X + Math.Cos(angleRadians) * cxCy0.Y) + (startPoint.Y + endPoint.Y) / 2);
		Matrix rotateMatrix = new();
		// Moves both endpoints into a frame centered on the ellipse with the rotation removed, so
		// their angles can be measured.
		rotateMatrix.Rotate(-angle);
		rotateMatrix.Translate(-center.X, -center.Y);
		PointF[] arcPoints = [startPoint, endPoint];
		rotateMatrix.TransformPoints(arcPoints);
		// GetAngle measures from the +Y axis, and 90 minus that value gives degrees from +X, which
		// is what AddArc expects.
		float vectorAngle = 180 - (float)GetAngle(0, 0, arcPoints[0].X, arcPoints[0].Y) - 90;
		float sweepAngle = 180 - (float)GetAngle(0, 0, arcPoints[1].X, arcPoints[1].Y) - 90;
		// Adding 360 makes the sweep negative when sweepFlag is false and positive when it is
		// true.
		if( !sweepFlag && vectorAngle < sweepAngle )
		{
			vectorAngle += 360;
		}
		else if( sweepFlag && vectorAngle > sweepAngle )
		{
			sweepAngle += 360;
		}
		float totalAngle = sweepAngle - vectorAngle;
		Matrix backRotateMatrix = new();
		backRotateMatrix.Translate(center.X, center.Y);
		backRotateMatrix.Rotate(angle);
		GraphicsPath singleArcPath = new();
		// The arc is built around the origin, then moved and rotated back onto the ellipse.
		singleArcPath.AddArc(-xRadius, -yRadius, 2f * xRadius, 2f * yRadius, vectorAngle, totalAngle);
		singleArcPath.Transform(backRotateMatrix);
		return singleArcPath;
	}
	
	public static double GetAngle( float x1, float y1, float x2, float y2 )
	{
		// Arguments are swapped compared with the usual atan2(dy, dx), so the angle is measured
		// from +Y toward +X and lies in [0, 360). Example: (0,0) to (1,0) gives 90.
		double angle = Math.Atan2(x2 - x1, y2 - y1);
		if( angle < 0 )
		{
			angle += 2 * Math.PI;
		}
		angle = (angle / Math.PI) * 180;
		return angle;
	}
}
