/*
 * How a relation line is routed: straight, broken line, perpendicular or curve.
 */
using System;

namespace ElleRen.DiagramItems
{
	[Serializable]
	public enum RelationStyle
	{
		Straight = 0,
		BrokenLine = 1,
		Perpendicular = 2,
		Curve = 3
	}
}
