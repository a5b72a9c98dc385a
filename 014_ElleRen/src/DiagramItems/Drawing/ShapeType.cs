/*
 * Shape outlines with fixed numeric values: rectangle, ellipse, triangle and four arrow
 * directions.
 */
using System;

namespace ElleRen.DiagramItems.Drawing
{
	[Serializable]
	public enum ShapeType
	{
		Rectangle = 0,
		Ellipse = 1,
		Triangle = 2,
		ArrowLeft = 3,
		ArrowRight = 4,
		ArrowDown = 5,
		ArrowUp = 6
	}
}
