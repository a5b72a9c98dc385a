using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace GarreTix.Common.Drawing
{
	/// <summary>
	/// Dispose does nothing; the class holds no resources.
	/// </summary>
	public class BitmapCache : IDisposable
	{
		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Utility class for bitmap rendering operations
	/// </summary>
	public static class BitmapRenderingUtils
	{
		/// <summary>
		/// Renders a managed bitmap unscaled to the graphics context
		/// </summary>
		/// <param name="g">Target graphics context</param>
		/// <param name="managedBitmap">Source bitmap</param>
		/// <param name="location">Rendering location</param>
		/// <param name="cache">Bitmap cache</param>
		public static void RenderBitmap(global::System.Drawing.Graphics g, global::System.Drawing.Bitmap managedBitmap, global::System.Drawing.Point location, BitmapCache cache)
		{
			// A null bitmap is skipped quietly instead of raising an error.
			if (managedBitmap == null)
				return;

			// The cache argument is not used; the image is drawn at its own size.
			g.DrawImageUnscaled(managedBitmap, location);
		}
	}
}
