/*
 * Orientation of a fork or join bar: horizontal or vertical.
 */
using System;

namespace ElleRen.DiagramItems.UmlObjects
{
	[Serializable]
	public enum ForkJoinOrientation
	{
		Horizontal = 0, Vertical = 1
	}
}
