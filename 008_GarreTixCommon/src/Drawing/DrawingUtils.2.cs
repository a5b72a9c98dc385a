/*
 * Builds GDI+ outline paths for callout bubbles, rounded, chamfered and tab-shaped rectangles, and
 * provides rectangle arithmetic helpers and two blurred-shadow renderers. Before laying out arcs,
 * most shape builders shrink the rounding or corner size to the rectangle's shorter side. The
 * round-rectangle draw and fill helpers double their radius and pass it to GetRoundRectPath. The
 * Graphics bridge methods wrap the target in GdiGraphics and forward to the IGraphics overloads.
 * The shadow helpers paint into an offscreen bitmap, shrink it, then stretch it back onto the
 * target to soften the edges, and restore the target's compositing, interpolation and pixel offset
 * modes afterwards.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.Drawing;

public static partial class DrawingUtils
{
	/// <summary>
	/// Leaves a gap in the ellipse, centred on the direction from the ellipse centre to
	/// targetPoint, and closes it with two lines that meet at the target. The arc starts at 90
	/// minus secondAngle and sweeps 360 minus the gap width (2 × offsetAngle), so it ends on the
	/// far side of the gap. For example, with an offsetAngle of 10 the sweep is 340.
	/// </summary>
	public static GraphicsPath GetEllipseCalloutPath(RectangleF bounds, PointF targetPoint, float connectorSize)
	{
		var path = new GraphicsPath();

		var line = new Line(DrawingUtils.GetCenterOfRectangle(bounds), targetPoint);
		var baseAngle = (float)line.GetAngle();
		// Half the connector width is divided by the distance from the centre to the target,
		// passed through Tan, and multiplied by 180. For example, connectorSize 20 at distance 100
		// gives tan(0.1) ≈ 0.1003, which becomes about 18.05.
		var offsetAngle = (float)System.Math.Tan(connectorSize / 2f / line.GetLength()) * 180f;
		var secondAngle = baseAngle + offsetAngle;
		var firstAngle = baseAngle - offsetAngle;
		path.AddArc(bounds, 90 - secondAngle, 360 - System.Math.Abs(firstAngle - secondAngle));
		// PathPoints[0] is the start of the arc, so these two lines run from the arc's end to the
		// tip and back to the arc's start, closing the gap.
		path.AddLine(path.GetLastPoint(), targetPoint);
		path.AddLine(targetPoint, path.PathPoints[0]);

		return path;
	}

	/// <summary>
	/// Traces the rounded outline in this order: bottom-right arc, bottom edge from right to left,
	/// bottom-left arc, left edge upward, top-left arc, top edge, top-right arc, right edge
	/// downward. The one edge that holds the clamped border point gets a connector to targetPoint
	/// in place of its straight line.
	/// </summary>
	public static GraphicsPath GetRoundRectCalloutPath(RectangleF rect, PointF targetPoint, float roundWidth, float size)
	{
		var halfSize = size / 2;
		if (rect.Width < rect.Height)
		{
			if (rect.Width < roundWidth)
				roundWidth = rect.Width;
		}
		else
		{
			if (rect.Height < roundWidth)
				roundWidth = rect.Height;
		}

		// The point is where the line from the centre to the target crosses the border. When there
		// is no crossing, it falls back to (0,0).
		var connectorBorderPoint = (DrawingUtils.GetIntersectionBetweenLineAndRectangle(rect, new Line(DrawingUtils.GetCenterOfRectangle(rect), targetPoint)) ?? new PointF());
		// A difference that rounds to zero (magnitude up to 0.5) counts as lying on that edge. The
		// point is then clamped along the edge so the connector base, halfSize on each side, stays
		// clear of the corner arcs. Example: X 0, width 100, roundWidth 20, size 10 clamps X into
		// [15, 85].
		if (System.Math.Round(connectorBorderPoint.Y - rect.Top) == 0 || System.Math.Round(connectorBorderPoint.Y - rect.Bottom) == 0)
		{
			if (connectorBorderPoint.X < rect.X + roundWidth / 2 + halfSize)
				connectorBorderPoint.X = rect.X + roundWidth / 2 + halfSize;
			else if (connectorBorderPoint.X > rect.Right - roundWidth / 2 - halfSize)
				connectorBorderPoint.X = rect.Right - roundWidth / 2 - halfSize;
		}
		else if (System.Math.Round(connectorBorderPoint.X - rect.Left) == 0 || System.Math.Round(connectorBorderPoint.X - rect.Right) == 0)
		{
			if (connectorBorderPoint.Y < rect.Y + roundWidth / 2 + halfSize)
				connectorBorderPoint.Y = rect.Y + roundWidth / 2 + halfSize;
			else if (connectorBorderPoint.Y > rect.Bottom - roundWidth / 2 - halfSize)
				connectorBorderPoint.Y = rect.Bottom - roundWidth / 2 - halfSize;
		}
		// Clamping moves the point only along its edge, so its side does not change. A point that
		// lies on no edge yields None, and then all four edges are drawn straight.
		var pointSide = GetPointSide(rect, connectorBorderPoint);
		GraphicsPath gp = new GraphicsPath();

		// draw arc
		if (roundWidth > 0)
			gp.AddArc(new RectangleF(rect.Right - roundWidth, rect.Bottom - roundWidth, roundWidth, roundWidth), 0F, 90);

		// Unlike the other edges, the bottom edge truncates half the radius to a whole number.
		var side = new Line(new PointF(rect.Right - (int)(roundWidth / 2), rect.Bottom), new PointF(rect.Left + (int)(roundWidth / 2), rect.Bottom));
		if (pointSide == Side.Bottom)
			AddCalloutConnector(gp, side, connectorBorderPoint, targetPoint, halfSize);
		else
			gp.AddLine(side.StartPoint, side.EndPoint);

		// draw arc
		if (roundWidth > 0)
			gp.AddArc(new RectangleF(rect.Left, rect.Bottom - roundWidth, roundWidth, roundWidth), 90F, 90);

		side = new Line(new PointF(rect.Left, rect.Bottom - roundWidth / 2), new PointF(rect.Left, rect.Top + roundWidth / 2));
		if (pointSide == Side.Left)
			AddCalloutConnector(gp, side, connectorBorderPoint, targetPoint, halfSize);
		else
			gp.AddLine(side.StartPoint, side.EndPoint);

		// draw arc
		if (roundWidth > 0)
			gp.AddArc(new RectangleF(rect.Left, rect.Top, roundWidth, roundWidth), 180, 90);

		side = new Line(new PointF(rect.Left + roundWidth / 2, rect.Top), new PointF(rect.Right - roundWidth / 2, rect.Top));
		if (pointSide == Side.Top)
			AddCalloutConnector(gp, side, connectorBorderPoint, targetPoint, halfSize);
		else
			gp.AddLine(side.StartPoint, side.EndPoint);

		// draw arc
		if (roundWidth > 0)
			gp.AddArc(new RectangleF(rect.Right - roundWidth, rect.Top, roundWidth, roundWidth), 270, 90);

		side = new Line(new PointF(rect.Right, rect.Top + roundWidth / 2), new PointF(rect.Right, rect.Bottom - roundWidth / 2));
		if (pointSide == Side.Right)
			AddCalloutConnector(gp, side, connectorBorderPoint, targetPoint, halfSize);
		else
			gp.AddLine(side.StartPoint, side.EndPoint);

		gp.CloseFigure();

		return gp;
	}

	/// <summary>
	/// Splits the edge at the border point and shortens each half by halfSize on the end that
	/// touches that point, as passed to GetShorterLine. It then adds four connected lines: edge
	/// start to gap start, gap start to tip, tip to gap end, gap end to edge end. This keeps the
	/// figure continuous.
	/// </summary>
	private static void AddCalloutConnector(GraphicsPath targetPath, Line side, PointF connectorBorderPoint, PointF connectorEndPoint, float halfSize)
	{
		var line = new Line(side.StartPoint, connectorBorderPoint).GetShorterLine(0, halfSize);
		var line2 = new Line(connectorBorderPoint, side.EndPoint).GetShorterLine(halfSize, 0);
		targetPath.AddLine(line.StartPoint, line.EndPoint);
		targetPath.AddLine(line.EndPoint, connectorEndPoint);
		targetPath.AddLine(connectorEndPoint, line2.StartPoint);
		targetPath.AddLine(line2.StartPoint, line2.EndPoint);
	}

	/// <summary>
	/// The tests run in the order Top, Bottom, Left, Right, so a corner point that matches both top
	/// and left reports Top. A difference counts as on the edge when it rounds to zero, meaning a
	/// magnitude of 0.5 or less.
	/// </summary>
	public static Side GetPointSide(RectangleF rect, PointF point)
	{
		if (System.Math.Round(rect.Y - point.Y) == 0)
			return Side.Top;
		else if (System.Math.Round(rect.Bottom - point.Y) == 0)
			return Side.Bottom;
		else if (System.Math.Round(rect.X - point.X) == 0)
			return Side.Left;
		else if (System.Math.Round(rect.Right - point.X) == 0)
			return Side.Right;
		else
			return Side.None;
	}

	/// <summary>
	/// Returns an open path of just the top and right edges with only the top-right corner rounded.
	/// With a non-positive radius, the two edges meet at a square corner.
	/// </summary>
	public static GraphicsPath GetRightTopRoundRectPath(RectangleF rect, float roundWidth)
	{
		if (rect.Width < rect.Height)
		{
			if (rect.Width < roundWidth)
				roundWidth = rect.Width;
		}
		else
		{
			if (rect.Height < roundWidth)
				roundWidth = rect.Height;
		}

		if (roundWidth <= 0)
		{
			var path1 = new GraphicsPath();
			path1.AddLine(new PointF(rect.Left, rect.Top), new PointF(rect.Right, rect.Top));
			path1.AddLine(new PointF(rect.Right, rect.Top), new PointF(rect.Right, rect.Bottom));
			return path1;
		}
		GraphicsPath gp = new GraphicsPath();

		gp.AddLine(new PointF(rect.Left + roundWidth / 2, rect.Top), new PointF(rect.Right - roundWidth / 2, rect.Top));

		// draw arc
		gp.AddArc(new RectangleF(rect.Right - roundWidth, rect.Top, roundWidth, roundWidth), 270, 90);

		gp.AddLine(new PointF(rect.Right, rect.Top + roundWidth / 2), new PointF(rect.Right, rect.Bottom - roundWidth / 2));

		return gp;
	}

	/// <summary>
	/// Cuts each corner with a diagonal of cornerSize and closes the figure. Example: rect
	/// (0,0,100,50) with size 10 yields (100,40), (90,50), (10,50), (0,40), (0,10), (10,0), (90,0),
	/// (100,10). The bottom corner offsets are truncated to whole numbers, while the others are
	/// not.
	/// </summary>
	public static GraphicsPath GetSpecialRectPath(RectangleF rect, float cornerSize)
	{
		if (rect.Width < rect.Height)
		{
			if (rect.Width < cornerSize)
				cornerSize = rect.Width;
		}
		else
		{
			if (rect.Height < cornerSize)
				cornerSize = rect.Height;
		}

		// A size of zero or below produces a plain rectangle.
		if (cornerSize <= 0)
		{
			var path1 = new GraphicsPath();
			path1.AddRectangle(rect);
			return path1;
		}
		else
		{
			var path = new GraphicsPath();
			path.AddLine(new PointF(rect.Right, rect.Bottom - cornerSize), new PointF(rect.Right - (int)cornerSize, rect.Bottom));
			path.AddLine(new PointF(rect.Right - (int)cornerSize, rect.Bottom), new PointF(rect.Left + (int)cornerSize, rect.Bottom));
			path.AddLine(new PointF(rect.Left + (int)cornerSize, rect.Bottom), new PointF(rect.Left, rect.Bottom - cornerSize));
			path.AddLine(new PointF(rect.Left, rect.Bottom - cornerSize), new PointF(rect.Left, rect.Top + cornerSize));
			path.AddLine(new PointF(rect.Left, rect.Top + cornerSize), new PointF(rect.Left + cornerSize, rect.Top));
			path.AddLine(new PointF(rect.Left + cornerSize, rect.Top), new PointF(rect.Right - cornerSize, rect.Top));
			path.AddLine(new PointF(rect.Right - cornerSize, rect.Top), new PointF(rect.Right, rect.Top + cornerSize));
			path.AddLine(new PointF(rect.Right, rect.Top + cornerSize), new PointF(rect.Right, rect.Bottom - cornerSize));
			path.CloseFigure();
			return path;
		}
	}

	/// <summary>
	/// Runs up the left edge, across the rounded top, and down the right edge to the bottom. When
	/// closed is true, CloseFigure adds the straight bottom edge. Because roundWidth is an int,
	/// roundWidth / 2 truncates: 5 gives 2.
	/// </summary>
	public static GraphicsPath GetTabPath(RectangleF rect, int roundWidth, bool closed = true)
	{
		if (rect.Width < rect.Height)
		{
			if (rect.Width < roundWidth)
				roundWidth = (int)rect.Width;
		}
		else
		{
			if (rect.Height < roundWidth)
				roundWidth = (int)rect.Height;
		}

		var gp = new GraphicsPath();

		gp.AddLine(new PointF(rect.Left, rect.Bottom), new PointF(rect.Left, rect.Top + roundWidth / 2));

		// draw arc
		if (roundWidth > 0)
			gp.AddArc(new RectangleF(rect.Left, rect.Top, roundWidth, roundWidth), 180, 90);

		gp.AddLine(new PointF(rect.Left + roundWidth / 2, rect.Top), new PointF(rect.Right - roundWidth / 2, rect.Top));

		// draw arc
		if (roundWidth > 0)
			gp.AddArc(new RectangleF(rect.Right - roundWidth, rect.Top, roundWidth, roundWidth), 270, 90);

		gp.AddLine(new PointF(rect.Right, rect.Top + roundWidth / 2), new PointF(rect.Right, rect.Bottom));

		if (closed)
			gp.CloseFigure();

		return gp;
	}

	/// <summary>
	/// Doubles both roundings so they become arc box sizes, but only the top value is clamped to
	/// the shorter side. The bottom arcs use boxes placed outside the rectangle and negative
	/// sweeps, so the tab's foot flares outward on both sides. For example, a bottomRounding of 4
	/// gives 8-unit boxes to the left of Left and to the right of Right.
	/// </summary>
	public static GraphicsPath GetRoundedTabPath(RectangleF rect, int topRounding, int bottomRounding, bool closed = true)
	{
		topRounding *= 2;
		bottomRounding *= 2;
		if (rect.Width < rect.Height)
		{
			if (rect.Width < topRounding)
				topRounding = (int)rect.Width;
		}
		else
		{
			if (rect.Height < topRounding)
				topRounding = (int)rect.Height;
		}

		var path = new GraphicsPath();

		if(bottomRounding > 0)
			path.AddArc(new RectangleF(rect.Left - bottomRounding, rect.Bottom - bottomRounding, bottomRounding, bottomRounding), 90, -90);

		path.AddLine(new PointF(rect.Left, rect.Bottom - bottomRounding / 2), new PointF(rect.Left, rect.Top + topRounding / 2));

		// draw arc
		if (topRounding > 0)
			path.AddArc(new RectangleF(rect.Left, rect.Top, topRounding, topRounding), 180, 90);

		path.AddLine(new PointF(rect.Left + topRounding / 2, rect.Top), new PointF(rect.Right - topRounding / 2, rect.Top));

		// draw arc
		if (topRounding > 0)
			path.AddArc(new RectangleF(rect.Right - topRounding, rect.Top, topRounding, topRounding), 270, 90);

		path.AddLine(new PointF(rect.Right, rect.Top + topRounding / 2), new PointF(rect.Right, rect.Bottom - bottomRounding / 2));

		if (bottomRounding > 0)
			path.AddArc(new RectangleF(rect.Right, rect.Bottom - bottomRounding, bottomRounding, bottomRounding), 180, -90);

		if (closed)
			path.CloseFigure();

		return path;
	}
	
	/// <summary>
	/// Widens the rectangle by slope, with slope / 2 taken from the left using integer division:
	/// slope 5 moves X by 2 and adds 5 to the width. The sides then lean inward by slope toward the
	/// rounded top corners.
	/// </summary>
	public static GraphicsPath GetOldTabPath(RectangleF rect, int roundWidth, int slope)
	{
		if (rect.Width < rect.Height)
		{
			if (rect.Width < roundWidth)
				roundWidth = (int)rect.Width;
		}
		else
		{
			if (rect.Height < roundWidth)
				roundWidth = (int)rect.Height;
		}

		rect.X -= slope / 2;
		rect.Width += slope;

		var gp = new GraphicsPath();

		gp.AddLine(new PointF(rect.Right, rect.Bottom), new PointF(rect.Left + roundWidth / 2, rect.Bottom));

		// Creates left side
		gp.AddLine(new PointF(rect.Left, rect.Bottom), new PointF(rect.Left + slope, rect.Top + roundWidth / 2));

		// draw arc
		gp.AddArc(new RectangleF(rect.Left + slope, rect.Top, roundWidth, roundWidth), 180, 90);

		// Adds top lined part
		gp.AddLine(new PointF(rect.Left + roundWidth / 2 + slope, rect.Top), new PointF(rect.Right - roundWidth / 2 - slope, rect.Top));

		// Add arc
		gp.AddArc(new RectangleF(rect.Right - roundWidth - slope, rect.Top, roundWidth, roundWidth), 270, 90);

		// Creates right side
		gp.AddLine(new PointF(rect.Right - slope, rect.Top + roundWidth / 2), new PointF(rect.Right, rect.Bottom - roundWidth / 2));

		gp.CloseFigure();

		return gp;
	}

	/// <summary>
	/// Widens the base by leftSlope on the left and rightSlope on the right, so the top edge spans
	/// the original rectangle and the bottom spans the widened one, forming a trapezoid.
	/// </summary>
	public static GraphicsPath GetNewTabPath(RectangleF rect, int leftSlope, int rightSlope)
	{
		rect.X -= leftSlope;
		rect.Width += rightSlope + leftSlope;

		var gp = new GraphicsPath();

		gp.AddLine(new PointF(rect.Right, rect.Bottom), new PointF(rect.Left, rect.Bottom));

		// Creates left side
		gp.AddLine(new PointF(rect.Left, rect.Bottom), new PointF(rect.Left + leftSlope, rect.Top));

		// Adds top lined part
		gp.AddLine(new PointF(rect.Left + leftSlope, rect.Top), new PointF(rect.Right - rightSlope, rect.Top));

		// Creates right side
		gp.AddLine(new PointF(rect.Right - rightSlope, rect.Top), new PointF(rect.Right, rect.Bottom));

		gp.CloseFigure();

		return gp;
	}

	public static void DrawRoundRectangle(IGraphics g, Pen pen, Rectangle rect, int RoundWidth)
	{
		DrawRoundRectangle(g, pen, (RectangleF)rect, RoundWidth);
	}

	/// <summary>
	/// The doubled value is what goes to GetRoundRectPath. The int overload and the Graphics bridge
	/// both arrive here.
	/// </summary>
	public static void DrawRoundRectangle(IGraphics g, Pen pen, RectangleF rect, int RoundWidth)
	{
		RoundWidth *= 2;
		g.DrawPath(pen, GetRoundRectPath(rect, RoundWidth));
	}

	public static void FillRoundRectangle(IGraphics g, Brush brush, Rectangle rect, int RoundWidth)
	{
		FillRoundRectangle(g, brush, (RectangleF)rect, RoundWidth);
	}

	public static void FillRoundRectangle(IGraphics g, Brush brush, RectangleF rect, int RoundWidth)
	{
		RoundWidth *= 2;
		g.FillPath(brush, GetRoundRectPath(rect, RoundWidth));
	}

	/// <summary>
	/// Orders the two corners so that X and Y are the minimum coordinates and the size is the
	/// absolute difference. Equal points give a size of zero in this int overload.
	/// </summary>
	public static Rectangle GetRectangleFromTwoPoints(Point startPoint, Point endPoint)
	{
		int x;
		int y;
		int width;
		int height;
		if (startPoint.X < endPoint.X)
		{
			x = startPoint.X;
			width = endPoint.X - x;
		}
		else
		{
			x = endPoint.X;
			width = startPoint.X - x;
		}
		if (startPoint.Y < endPoint.Y)
		{
			y = startPoint.Y;
			height = endPoint.Y - y;
		}
		else
		{
			y = endPoint.Y;
			height = startPoint.Y - y;
		}
		return new Rectangle(x, y, width, height);
	}
	
	public static RectangleF GetRectangleFromTwoPoints(PointF startPoint, PointF endPoint)
	{
		float x;
		float y;
		float width;
		float height;
		if (startPoint.X < endPoint.X)
		{
			x = startPoint.X;
			width = endPoint.X - x;
		}
		else
		{
			x = endPoint.X;
			width = startPoint.X - x;
		}
		if (startPoint.Y < endPoint.Y)
		{
			y = startPoint.Y;
			height = endPoint.Y - y;
		}
		else
		{
			y = endPoint.Y;
			height = startPoint.Y - y;
		}
		// This float overload forces each dimension to at least 1, so identical points still give
		// a 1 × 1 rectangle.
		return new RectangleF(x, y, System.Math.Max(width, 1), System.Math.Max(height, 1));
	}

	public static PointF GetCenterOfRectangle(this RectangleF rectangleF)
	{
		return new PointF(rectangleF.X + rectangleF.Width / 2, rectangleF.Y + rectangleF.Height / 2);
	}

	/// <summary>
	/// Integer division truncates, so the centre of a rectangle with width 5 at X 0 is X 2.
	/// </summary>
	public static Point GetCenterOfRectangle(this Rectangle rectangle)
	{
		return new Point(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);
	}

	/// <summary>
	/// Fills the rounded path, then intersects the current clip with that path and lays a white
	/// gradient, alpha 170 at the top down to 60, over the top half. The original clip is saved
	/// first and restored at the end. Zero width or height returns before drawing.
	/// </summary>
	public static void FillGlossRoundRectangle(IGraphics g, Brush brush, RectangleF rect, short roundSize)
	{
		if (rect.Width == 0 || rect.Height == 0)
			return;

		roundSize *= 2;
		var path = GetRoundRectPath(rect, roundSize);
		var origClip = g.Clip;
		g.FillPath(brush, path);

		// create clip from RoundRect path
		g.SetClip(path, CombineMode.Intersect);
		// Half the height is truncated, so a height below 2 gives an empty highlight, which is
		// skipped.
		var newRect = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height / 2);
		if (newRect.Width > 0 && newRect.Height > 0)
		{
			g.FillRectangle(new LinearGradientBrush(newRect, Color.FromArgb(170, Color.White), Color.FromArgb(60, Color.White), LinearGradientMode.Vertical), newRect);
		}

		// restore original clip
		g.Clip = origClip;
	}

	/// <summary>
	/// Identical to the IGraphics overload, but works on a System.Drawing.Graphics directly.
	/// </summary>
	public static void FillGlossRoundRectangle(Graphics g, Brush brush, RectangleF rect, short roundSize)
	{
		if (rect.Width == 0 || rect.Height == 0)
			return;

		roundSize *= 2;
		var path = GetRoundRectPath(rect, roundSize);
		var origClip = g.Clip;
		g.FillPath(brush, path);

		// create clip from RoundRect path
		g.SetClip(path, CombineMode.Intersect);
		var newRect = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height / 2);
		if (newRect.Width > 0 && newRect.Height > 0)
		{
			g.FillRectangle(new LinearGradientBrush(newRect, Color.FromArgb(170, Color.White), Color.FromArgb(60, Color.White), LinearGradientMode.Vertical), newRect);
		}

		// restore original clip
		g.Clip = origClip;
	}

	/// <summary>
	/// Applies to targetBounds the move and scale that turned originalBounds into changedBounds,
	/// scaling about originalBounds' origin. Example: original (0,0,100,100), changed
	/// (10,0,200,100), target (50,20,10,10) gives (110,20,20,10). A zero original dimension makes
	/// its ratio infinite or NaN, and that ratio is then reset to 1.
	/// </summary>
	public static RectangleF ResizeRectangleByOtherResizing(RectangleF originalBounds, RectangleF changedBounds, RectangleF targetBounds)
	{
		var moveXOffset = changedBounds.X - originalBounds.X;
		var moveYOffset = changedBounds.Y - originalBounds.Y;
		var widthRatio = changedBounds.Width / originalBounds.Width;
		var heightRatio = changedBounds.Height / originalBounds.Height;
		
		if (float.IsInfinity(widthRatio) || float.IsNaN(widthRatio))
			widthRatio = 1;
		
		if (float.IsInfinity(heightRatio) || float.IsNaN(heightRatio))
			heightRatio = 1;

		var newX = originalBounds.X + (targetBounds.X - originalBounds.X) * widthRatio + moveXOffset;
		var newY = originalBounds.Y + (targetBounds.Y - originalBounds.Y) * heightRatio + moveYOffset;
		var newWidth = targetBounds.Width * widthRatio;
		var newHeight = targetBounds.Height * heightRatio;
		return new RectangleF(newX, newY, newWidth, newHeight);
	}

	#region Bridge methods for System.Drawing.Graphics compatibility
	public static void DrawRoundRectangle(this Graphics g, Pen pen, Rectangle bounds, int roundWidth)
	{
		DrawRoundRectangle(new GdiGraphics(g), pen, bounds, roundWidth);
	}

	public static void FillRoundRectangle(this Graphics g, Brush brush, Rectangle bounds, int roundWidth)
	{
		FillRoundRectangle(new GdiGraphics(g), brush, bounds, roundWidth);
	}
	#endregion
	
	/// <summary>
	/// The size is the total growth, split across both sides with integer division. For example,
	/// size 5 moves X by 2 but adds 5 to the width, so the right side grows by 3.
	/// </summary>
	public static Rectangle InflateRectangle(this Rectangle rectangle, int size)
	{
		return new Rectangle(rectangle.X - size / 2, rectangle.Y - size / 2, rectangle.Width + size, rectangle.Height + size);
	}

	public static Rectangle InflateRectangle(Rectangle rectangle, int horizontal, int vertical)
	{
		return new Rectangle(rectangle.X - horizontal / 2, rectangle.Y - vertical / 2, rectangle.Width + horizontal, rectangle.Height + vertical);
	}

	public static RectangleF InflateRectangle(RectangleF rectangle, SizeF size)
	{
		return new RectangleF(rectangle.X - size.Width / 2, rectangle.Y - size.Height / 2, rectangle.Width + size.Width, rectangle.Height + size.Height);
	}
	
	public static RectangleF InflateRectangle(RectangleF rectangle, float size)
	{
		return new RectangleF(rectangle.X - size / 2, rectangle.Y - size / 2, rectangle.Width + size, rectangle.Height + size);
	}
	
	/// <summary>
	/// Blurs by downscaling: the path is filled at full size, shrunk by a factor of shadowWidth
	/// into a bitmap with a 1-pixel transparent border, and stretched back out with bicubic
	/// interpolation. Example: bounds 100×40 and shadowWidth 5 give a 22×10 bitmap, drawn into
	/// 110×50 after the offset and a shadowWidth margin on each side.
	/// </summary>
	public static void DrawPathShadow(IGraphics g, GraphicsPath path, Point offset, short shadowWidth, Color shadowColor)
	{
		if (path.PointCount == 0)
			return;

		var origCompositingMode = g.CompositingMode;
		var origInterpolationMode = g.InterpolationMode;
		var origPixelOffsetMode = g.PixelOffsetMode;
		var shadowBounds = path.GetBounds();
		var bmpSrc = new Bitmap((int)shadowBounds.Width, (int)shadowBounds.Height, PixelFormat.Format32bppArgb);
		var bmpDest = new Bitmap((int)(shadowBounds.Width / shadowWidth) + 2, (int)(shadowBounds.Height / shadowWidth) + 2, PixelFormat.Format32bppArgb);
		var gr = Graphics.FromImage(bmpDest);

		var gg = Graphics.FromImage(bmpSrc);
		
		// Moving the path so its bounds start at (1,1) places it inside the source bitmap.
		var path1 = DrawingUtils.OffsetPath(path, new PointF(-shadowBounds.X + 1, -shadowBounds.Y + 1));
		gg.SmoothingMode = SmoothingMode.AntiAlias;
		gg.FillPath(new SolidBrush(shadowColor), path1);

		// Shrink the image:
		gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
		gr.CompositingQuality = CompositingQuality.AssumeLinear;
		gr.PixelOffsetMode = PixelOffsetMode.Half;
		// Drawing into the bitmap inset by 1 pixel leaves the transparent border that the upscale
		// fades into.
		gr.DrawImage(bmpSrc, new Rectangle(1, 1, bmpDest.Width - 2, bmpDest.Height - 2));

		shadowBounds.Offset(offset);

		g.InterpolationMode = InterpolationMode.HighQualityBicubic;
		g.CompositingQuality = CompositingQuality.HighQuality;
		g.PixelOffsetMode = PixelOffsetMode.Half;
		g.DrawImage(bmpDest, new Rectangle((int)shadowBounds.X - shadowWidth, (int)shadowBounds.Y - shadowWidth, (int)shadowBounds.Width + shadowWidth * 2, (int)shadowBounds.Height + shadowWidth * 2));
		g.CompositingMode = origCompositingMode;
		g.InterpolationMode = origInterpolationMode;
		g.PixelOffsetMode = origPixelOffsetMode;
	}

	/// <summary>
	/// Uses the same shrink-and-stretch blur for text. The small bitmap is bounds divided by
	/// shadowWidth with integer division and has no border. It is drawn back at the original bounds
	/// size, shifted by offset and then up and left by shadowWidth. Example: bounds 120×30 with
	/// shadowWidth 3 gives a 40×10 bitmap.
	/// </summary>
	public static void DrawTextShadow(Graphics g, string text, Font font, Rectangle bounds, Point offset, short shadowWidth, Color shadowColor, StringFormat sf)
	{
		var origCompositingMode = g.CompositingMode;
		var origInterpolationMode = g.InterpolationMode;
		var origPixelOffsetMode = g.PixelOffsetMode;
		RectangleF shadowBounds = new RectangleF(0, 0, bounds.Width, bounds.Height);
		var bmpSrc = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);
		var bmpDest = new Bitmap(bounds.Width / shadowWidth, bounds.Height / shadowWidth, PixelFormat.Format32bppArgb);
		var gr = Graphics.FromImage(bmpDest);
		
		var gg = Graphics.FromImage(bmpSrc);
		gg.SmoothingMode = SmoothingMode.AntiAlias;
		gg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
		gg.DrawString(text, font, new SolidBrush(shadowColor), new Rectangle(0, 0, bounds.Width, bounds.Height), sf);

		// Shrink the image:
		gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
		gr.CompositingQuality = CompositingQuality.AssumeLinear;
		gr.PixelOffsetMode = PixelOffsetMode.Half;
		gr.DrawImage(bmpSrc, new Rectangle(0, 0, bmpDest.Width, bmpDest.Height));
		
		bounds.Offset(offset.X, offset.Y);

		g.InterpolationMode = InterpolationMode.HighQualityBicubic;
		g.CompositingQuality = CompositingQuality.HighQuality;
		g.PixelOffsetMode = PixelOffsetMode.Half;
		g.DrawImage(bmpDest, new Rectangle(bounds.X - shadowWidth, bounds.Y - shadowWidth, (int)shadowBounds.Width, (int)shadowBounds.Height));
		g.CompositingMode = origCompositingMode;
		g.InterpolationMode = origInterpolationMode;
		g.PixelOffsetMode = origPixelOffsetMode;
	}

	/// <summary>
	/// Returns a new array and leaves the input array unchanged. The single offset is added to both
	/// X and Y.
	/// </summary>
	public static Point[] OffsetPoints(Point[] points, int offset)
	{
		Point[] offsetedPoints = new Point[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			offsetedPoints[i] = new Point(points[i].X + offset, points[i].Y + offset);
		}
		return offsetedPoints;
	}

	public static Point[] OffsetPoints(Point[] points, Point offset)
	{
		Point[] offsetedPoints = new Point[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			offsetedPoints[i] = new Point(points[i].X + offset.X, points[i].Y + offset.Y);
		}
		return offsetedPoints;
	}

	/// <summary>
	/// RectangleF is a struct, so Offset changes only the local copy and the caller's value stays
	/// as it was.
	/// </summary>
	public static RectangleF OffsetRectangle(RectangleF rect, float offset)
	{
		var rectangle = rect;
		rectangle.Offset(offset, offset);
		return rectangle;
	}
	
	public static RectangleF OffsetRectangle(this RectangleF rect, PointF offset)
	{
		var rectangle = rect;
		rectangle.Offset(offset);
		return rectangle;
	}
	
	public static Rectangle OffsetRectangle(Rectangle rect, Point offset)
	{
		var rectangle = rect;
		rectangle.Offset(offset);
		return rectangle;
	}
	
	/// <summary>
	/// Moves the rectangle by the negated offset, undoing OffsetRectangle with the same point.
	/// </summary>
	public static Rectangle NegativeOffsetRectangle(Rectangle rect, Point offset)
	{
		var rectangle = rect;
		rectangle.Offset(-offset.X, -offset.Y);
		return rectangle;
	}
	
	public static RectangleF NegativeOffsetRectangle(RectangleF rect, PointF offset)
	{
		var rectangle = rect;
		rectangle.Offset(-offset.X, -offset.Y);
		return rectangle;
	}
}
