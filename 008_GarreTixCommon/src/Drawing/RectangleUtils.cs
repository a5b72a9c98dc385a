/*
 * Moves a rectangle so the named corner sits on a given point without changing its size; ref lets
 * the caller's struct be updated in place, in float and int versions.
 */
using System.Drawing;

namespace GarreTix.Common.Drawing {
	public static class RectangleUtils {
		/// <summary>
		/// With height 10 and bottom 50, the top Y becomes 40, since Y grows downward.
		/// </summary>
		public static void SetLeftBottomLocation(ref RectangleF bounds, float left, float bottom) {
			bounds.Location = new PointF(left, bottom - bounds.Height);
		}
		/// <summary>
		/// Width 20 and right 100 give X = 80.
		/// </summary>
		public static void SetRightBottomLocation(ref RectangleF bounds, float right, float bottom) {
			bounds.Location = new PointF(right - bounds.Width, bottom - bounds.Height);
		}
		public static void SetRightTopLocation(ref RectangleF bounds, float right, float top) {
			bounds.Location = new PointF(right - bounds.Width, top);
		}
		public static void SetLeftBottomLocation(ref Rectangle bounds, int left, int bottom) {
			bounds.Location = new Point(left, bottom - bounds.Height);
		}
		public static void SetRightBottomLocation(ref Rectangle bounds, int right, int bottom) {
			bounds.Location = new Point(right - bounds.Width, bottom - bounds.Height);
		}
		public static void SetRightTopLocation(ref Rectangle bounds, int right, int top) {
			bounds.Location = new Point(right - bounds.Width, top);
		}
	}
}
