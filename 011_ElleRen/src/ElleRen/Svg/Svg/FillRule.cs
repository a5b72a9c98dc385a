/*
 * Enumerates the two fill-rule choices, EvenOdd and NonZero.
 */
using RenneTo.Svg;

namespace ElleRen.Svg.Svg
{
	public enum FillRule
	{
		EvenOdd,
		NonZero
	}
}
