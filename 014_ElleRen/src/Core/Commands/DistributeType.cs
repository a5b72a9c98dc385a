/*
 * Names the ways to distribute items, horizontally or vertically: equal spacing, or aligned by
 * edge or center.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public enum DistributeType
	{
		HorizontalSameSpaces,
		HorizontalLeft,
		HorizontalCenter,
		HorizontalRight,
		VerticalSameSpaces,
		VerticalTop,
		VerticalCenter,
		VerticalBottom
	}
}
