/*
 * Enumerates the kinds of SVG path command, with Unknown as the default zero value.
 */
using System.Drawing.Drawing2D;

namespace RenneTo.Svg
{
	public enum SvgPathCommand
	{
		Unknown,
		MoveTo,
		LineTo,
		HorizontalLineTo,
		VerticalLineTo,
		CurveTo,
		SmoothCurveTo,
		QuadraticBezierCurve,
		SmoothQuadraticBezierCurveTo,
		EllipticalArc,
		ClosePath
	}
}
