/*
 * Places a bundled watermark image in the bottom-right corner of an exported image.
 * GetWatermarkBounds reserves an area about a quarter of the image in each direction, shifted by
 * the drawing area's origin and inset by the padding. It then fits the watermark inside that area,
 * and AddWatermark draws it through the drawer.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using ElleRen.Core;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Properties;

namespace ElleRen.Core.Exporting.Images;

public static class WatermarkUtils
{
	public static readonly Image WatermarkImage = ElleRen.Core.Properties.Resources.watermark;

	public static RectangleF GetWatermarkBounds(SizeF targetImageSize, SizeF watermarkSize, RectangleF drawingArea, Padding padding)
	{
		float watermarkMaxWidth = targetImageSize.Width / 4;
		float watermarkMaxHeight = targetImageSize.Height / 4;

		// A quarter-width below 120 drops to 100, or to the full width if that is smaller: 400
		// wide gives 100, while 480 wide keeps 120.
		if (watermarkMaxWidth < 120)
			watermarkMaxWidth = Math.Min(100, targetImageSize.Width);
		if (watermarkMaxHeight < 60)
			watermarkMaxHeight = Math.Min(50, targetImageSize.Height);

		RectangleF watermarkArea = new(
			targetImageSize.Width - watermarkMaxWidth + drawingArea.X - padding.Right,
			targetImageSize.Height - watermarkMaxHeight + drawingArea.Y - padding.Bottom,
			watermarkMaxWidth,
			watermarkMaxHeight);

		return DrawingUtils.GetBoundsWithinBounds(watermarkSize, watermarkArea, true, ContentAlignment.BottomRight);
	}

	public static void AddWatermark(DiagramDrawer drawer, SizeF imageSize, Padding padding)
	{
		drawer.DrawImage(WatermarkImage, GetWatermarkBounds(imageSize, WatermarkImage.Size, drawer.DrawArea, padding));
	}
}
