/*
 * Holds a rectangle turned by an angle around a pivot, and computes in the constructor its four
 * corners, each edge midpoint and its center. Calculate rotates the corners through
 * MathUtils.RotatePoint and then derives every other point by averaging corners, so the steps must
 * keep that order. No member changes the inputs after construction, so a different angle or pivot
 * needs a new instance.
 */
using System.Drawing;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.Utils {
public class RotatedRectangle
{
	// The base rectangle is the rectangle before rotation.
	private RectangleF baseRectangle;

	// Angle of rotation.
	private float angle;

	// Over this point rectangle will be rotated.
	private PointF rotationCenter;

	// Non rotated rectangle coordinates.
	private PointF leftTop;
	private PointF rightTop;
	private PointF leftBottom;
	private PointF rightBottom;

	// Non rotated rectangle middle points.
	private PointF leftMiddle;
	private PointF rightMiddle;
	private PointF topMiddle;
	private PointF bottomMiddle;

	// Non rotated rectangle middle point.
	private PointF middle;

	// *********************************************************************************

	public RectangleF BaseRectangle {
		get{ return baseRectangle; }
	}

	public float Angle {
		get{ return angle; }
	}

	public PointF RotationCenter {
		get{ return rotationCenter; }
	}

	public PointF LeftTop {
		get{ return leftTop; }
	}

	public PointF RightTop {
		get{ return rightTop; }
	}

	public PointF LeftBottom {
		get{ return leftBottom; }
	}

	public PointF RightBottom {
		get{ return rightBottom; }
	}

	public PointF LeftMiddle {
		get{ return leftMiddle; }
	}

	public PointF RightMiddle {
		get{ return rightMiddle; }
	}

	public PointF TopMiddle {
		get{ return topMiddle; }
	}

	public PointF BottomMiddle {
		get{ return bottomMiddle; }
	}

	public PointF Middle {
		get{ return middle; }
	}

	// *********************************************************************************

	public RotatedRectangle(RectangleF baseRectangle, float angle, PointF rotationCenter)
	{
		this.baseRectangle = baseRectangle;
		this.angle = angle;
		this.rotationCenter = rotationCenter;

		Calculate();
	}

	// Calculate rotated rectangle coordinates and additional points.
	private void Calculate()
	{
		// The pivot is not rotationCenter itself: rotationCenter is passed with the rectangle's
		// center to DrawingUtils.OffsetPoint.
		var center = DrawingUtils.OffsetPoint(DrawingUtils.GetCenterOfRectangle(baseRectangle), rotationCenter);

		// The corners stored here are the positions after rotation.
		leftTop = MathUtils.RotatePoint(center, new PointF(baseRectangle.Left, baseRectangle.Top), angle);
		rightTop = MathUtils.RotatePoint(center, new PointF(baseRectangle.Right, baseRectangle.Top), angle);
		leftBottom = MathUtils.RotatePoint(center, new PointF(baseRectangle.Left, baseRectangle.Bottom), angle);
		rightBottom = MathUtils.RotatePoint(center, new PointF(baseRectangle.Right, baseRectangle.Bottom), angle);

		// Edge midpoints come from the rotated corners, so they lie on the rotated edges; for
		// example, leftTop (0,0) and leftBottom (0,10) give leftMiddle (0,5).
		leftMiddle = new PointF((leftTop.X + leftBottom.X) / 2, (leftTop.Y + leftBottom.Y) / 2);
		rightMiddle = new PointF((rightTop.X + rightBottom.X) / 2, (rightTop.Y + rightBottom.Y) / 2);
		topMiddle = new PointF((leftTop.X + rightTop.X) / 2, (leftTop.Y + rightTop.Y) / 2);
		bottomMiddle = new PointF((leftBottom.X + rightBottom.X) / 2, (leftBottom.Y + rightBottom.Y) / 2);

		// Averaging the left and right edge midpoints gives the rotated center; for unrotated
		// corners at x 0 and 20 and y 0 and 10, it is (10,5).
		middle = new PointF((leftMiddle.X + rightMiddle.X) / 2, (leftMiddle.Y + rightMiddle.Y) / 2);
	}
}
}
