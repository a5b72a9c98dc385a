using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Drawing2D;

using RenneTo.Svg;

using GarreTix.Common.Drawing;

namespace ElleRen.Svg;
/// <summary>
/// Renders SVG icons to bitmaps for one zoom level and caches each result per icon and drawing
/// settings, so repeated calls return the same bitmap object.
/// </summary>
public class SvgIconRenderer( float zoom )
{
	/// <summary>
	/// Keeps track off all cached <see cref="SvgIconRenderer"/> instances for different zoom percentages.
	/// Key is the zoom percentage, value is the renderer instance.
	/// </summary>
	private static readonly ConcurrentDictionary<float, SvgIconRenderer> renderers = [];
	
	/// <summary>
	/// Gets a <see cref="SvgIconRenderer"/> for the given zoom percentage.
	/// </summary>
	/// <param name="zoom">The zoom percentage for which the renderer should be retrieved.</param>
	/// <returns>A <see cref="SvgIconRenderer"/> for the given zoom.</returns>
	public static SvgIconRenderer GetInstance( float zoom )
		=> renderers.GetOrAdd(zoom, key => new SvgIconRenderer(zoom) { borderWidth = (int)Math.Round(1f * key) });
	
	private ConcurrentDictionary<IconCacheKey, SvgIconCache> cache = [];
	private float zoom = zoom;
	private int quality = 1;
	private int borderWidth = 1;
	
	public float Zoom => zoom;
	
	public int Quality
	{
		get => quality;
		set => quality = value;
	}
	
	public int BorderWidth
	{
		get => borderWidth;
		set => borderWidth = value;
	}
	
	/// <summary>
	/// Gets a bitmap for the given icon using the specified size and drawing settings, reusing a cached version if possible.
	/// </summary>
	/// <param name="icon">The icon to render.</param>
	/// <param name="size">The size for the icon on the bitmap. Use the size of the SVG document if unknown.</param>
	/// <param name="borderColor">The color of the icon's border. Use null to retain the original border color.</param>
	/// <param name="fillColor">The fill color of the icon. Use null to retain the original fill color or to make the icon transparent.</param>
	/// <param name="darkMode">True to apply darkmode to the icon; false otherwise.</param>
	/// <param name="disabled">True if the icon should appear deactivated; false otherwise.</param>
	/// <returns>The bitmap of the icon in the given size.</returns>
	public Bitmap? GetBitmap( SvgIcon? icon, Size size, Color? borderColor = null, Color? fillColor = null, bool darkMode = false, bool disabled = false, float? penWidth = null )
	{
		return GetBitmap(icon, size, borderColor, fillColor, darkMode, disabled, false, penWidth);
	}
	
	private Bitmap? GetBitmap( SvgIcon? icon, Size size, Color? borderColor, Color? fillColor, bool darkMode, bool disabled, bool useCommandPalette, float? penWidth = null )
	{
		if( icon is null )
		{
			return null;
		}
		IconCacheKey key = new(size, darkMode, disabled, borderColor, fillColor)
		{
			UseCommandPalette = useCommandPalette,
			PenWidth = penWidth
		};
		// The render runs only on a cache miss; two threads racing on the same key may both
		// render, and one of the results is dropped.
		CachedSvgIcon cachedIcon = cache.GetOrAdd(key, _ => new SvgIconCache()).CachedIcons.GetOrAdd(icon, _ => new CachedSvgIcon(RenderBitmap(icon, size, borderColor, fillColor, darkMode, disabled, useCommandPalette, penWidth)));
		cachedIcon.LastUsage = DateTime.UtcNow;
		// A cached bitmap can be disposed elsewhere while still referenced; in that case it is
		// rendered again and replaces the entry instead of handing out a dead image.
		if( !IsValidBitmap(cachedIcon.Bitmap) )
		{
			cachedIcon.Bitmap = RenderBitmap(icon, size, borderColor, fillColor, darkMode, disabled, useCommandPalette, penWidth);
		}
		return cachedIcon.Bitmap;
	}
	
	/// <summary>
	/// Validates whether an existing image object is still a usable cached bitmap.
	/// </summary>
	/// <param name="bitmap">The bitmap to validate.</param>
	/// <returns>True if the bitmap is still valid; false otherwise.</returns>
	private static bool IsValidBitmap( Bitmap? bitmap )
	{
		if( bitmap is null )
		{
			return false;
		}
		try
		{
			// Reading any property of a disposed GDI+ image throws ArgumentException, so this
			// access serves as a cheap liveness probe.
			_ = bitmap.PixelFormat;
			return true;
		}
		catch( ArgumentException)
		{
			return false;
		}
		catch( InvalidOperationException)
		{
			// InvalidOperationException means the bitmap is in use elsewhere (for example locked
			// or drawn on another thread), not gone, so it still counts as valid.
			return true;
		}
	}
	
	/// <summary>
	/// Renders the given icon onto the given graphics context in the given bounds.
	/// </summary>
	/// <param name="g">The graphics context on which the icon should be drawn.</param>
	/// <param name="icon">The icon to render.</param>
	/// <param name="bounds">The bounds specifying the rectangle onto which the icon should be drawn. This might scale the icon.</param>
	/// <param name="borderColor">The color of the icon's border. Use null to retain the original border color.</param>
	/// <param name="fillColor">The fill color of the icon. Use null to retain the original fill color or to make the icon transparent.</param>
	/// <param name="darkMode">True to apply darkmode to the icon; false otherwise.</param>
	/// <param name="disabled">True if the icon should appear deactivated; false otherwise.</param>
	public void Render( Graphics g, SvgIcon icon, Rectangle bounds, Color? borderColor = null, Color? fillColor = null, bool darkMode = false, bool disabled = false, float? penWidth = null )
	{
		DrawBitmap(g, bounds, GetBitmap(icon, bounds.Size, borderColor, fillColor, darkMode, disabled, penWidth));
	}
	
	internal void RenderCommand( Graphics graphics, SvgIcon icon, Rectangle bounds, bool darkMode, bool disabled, float? penWidth = null )
	{
		DrawBitmap(graphics, bounds, GetBitmap(icon, bounds.Size, null, null, darkMode, disabled, true, penWidth));
	}

	private static void DrawBitmap( Graphics g, Rectangle bounds, Bitmap? bitmap )
	{
		// The caller's graphics settings are saved and restored afterwards, so drawing an icon
		// leaves the shared context unchanged.
		PixelOffsetMode pxmode = g.PixelOffsetMode;
		InterpolationMode imode = g.InterpolationMode;
		SmoothingMode smode = g.SmoothingMode;
		CompositingQuality cmode = g.CompositingQuality;
		g.PixelOffsetMode = PixelOffsetMode.Half;
		// The bitmap is already rendered at target size and is drawn unscaled, so
		// nearest-neighbour with no smoothing copies pixels without blurring.
		g.InterpolationMode = InterpolationMode.NearestNeighbor;
		g.CompositingQuality = CompositingQuality.HighSpeed;
		g.SmoothingMode = SmoothingMode.None;
		if( IsValidBitmap(bitmap) )
		{
			try
			{
				// Drawing failures are swallowed so one bad icon cannot abort painting the rest of
				// the surface.
				g.DrawImage(bitmap!, bounds.X, bounds.Y);
			}
			catch( ArgumentException)
			{
			}
			catch( InvalidOperationException)
			{
			}
		}
		g.PixelOffsetMode = pxmode;
		g.InterpolationMode = imode;
		g.SmoothingMode = smode;
		g.CompositingQuality = cmode;
	}
	
	/// <summary>
	/// Returns the GraphicsPath for the given icon.
	/// </summary>
	/// <param name="icon">The icon to render.</param>
	/// <param name="size">The size for the icon on the bitmap. Use the size of the SVG document if unknown.</param>
	/// <param name="preserveRatio">False to preserve the width and height values from a icon or preserve ratio from an Icon otherwise.</param>
	/// <returns>The graphics path of the icon in the given size.</returns>
	public GraphicsPath GetPath( SvgIcon icon, Size size, bool preserveRatio )
	{
		GraphicsPath gp = new();
		// A 1x1 bitmap exists only to get a Graphics for the renderer's measurements; the path
		// itself does not depend on it.
		using( Bitmap image = new(1, 1) )
		{
			using( Graphics g = Graphics.FromImage(image) )
			{
				SvgRenderer renderer = new(g)
				{
					QualityCoeficient = quality,
					DefaultPenWidth = icon.PenWidth
				};
				int padding = renderer.GetPenPadding(icon.Svg, new Rectangle(0, 0, size.Width, size.Height), false);
				// The path is inset by the pen padding on every side, so a 32-wide size with
				// padding 2 gives a 28-wide path starting at x = 2.
				renderer.AddSvgToPath(gp, icon.Svg, new Rectangle(padding, padding, size.Width - (padding * 2), size.Height - (padding * 2)), preserveRatio);
				return gp;
			}
		}
	}

	/// <summary>
	/// Returns the given icon using the given size and drawing settings.
	/// </summary>
	/// <param name="icon">The icon to render.</param>
	/// <param name="size">The size for the icon on the bitmap. Use the size of the SVG document if unknown.</param>
	/// <param name="borderColor">The color of the icon's border. Use null to retain the original border color.</param>
	/// <param name="fillColor">The fill color of the icon. Use null to retain the original fill color or to make the icon transparent.</param>
	/// <param name="darkMode">True to apply darkmode to the icon; false otherwise.</param>
	/// <param name="disabled">True if the icon should appear deactivated; false otherwise.</param>
	/// <returns>The bitmap of the icon in the given size.</returns>
	public Bitmap? Render( SvgIcon icon, Size size, Color? borderColor = null, Color? fillColor = null, bool darkMode = false, bool disabled = false, float? penWidth = null )
	{
		return RenderBitmap(icon, size, borderColor, fillColor, darkMode, disabled, false, penWidth);
	}
	
	private Bitmap? RenderBitmap( SvgIcon icon, Size size, Color? borderColor, Color? fillColor, bool darkMode, bool disabled, bool useCommandPalette, float? penWidth = null )
	{
		if( size.Width <= 0 || size.Height <= 0 )
		{
			// Zero or negative sizes return a 1x1 placeholder, because GDI+ cannot create an empty
			// bitmap.
			return new Bitmap(1, 1);
		}
		// With quality > 1 the icon is drawn at a multiple of the requested size and shrunk
		// afterwards, e.g. 16x16 at quality 2 draws on 32x32.
		Bitmap image = new(size.Width * quality, size.Height * quality);
		using( Graphics g = Graphics.FromImage(image) )
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
			float borderWidthFloat = penWidth ?? borderWidth;
			SvgRenderer renderer = new(g)
			{
				DefaultPenWidth = icon.PenWidth,
				QualityCoeficient = quality,
				OverridenPenWidth = borderWidthFloat,
				OverridenPenColor = borderColor,
				OverridenFillColor = fillColor,
				DarkMode = darkMode,
				Disabled = disabled,
				UseCommandPalette = useCommandPalette
			};
			int hiqSizeW = size.Width * quality;
			int hiqSizeH = size.Height * quality;

			// Calculate pen padding so the path is scaled evenly regarding the pen width
			int penPaddingInt = (int)Math.Ceiling(renderer.GetPenPadding(icon.Svg, new Rectangle(0, 0, hiqSizeW, hiqSizeH), true) / 2D);
			// The padding is at least 1 pixel and at least the border width rounded up, so strokes
			// on the outer edge are not clipped; e.g. a 1.5 pen gives padding 2.
			int padding = Math.Max( 1, Math.Max((int)Math.Ceiling(borderWidthFloat), penPaddingInt) );

			// Clamped to 1 so tiny icons with large padding still get a positive target rectangle.
			int targetWidth = Math.Max(1, hiqSizeW - (padding * 2));
			int targetHeight = Math.Max(1, hiqSizeH - (padding * 2));
			
			renderer.DrawSvg(icon.Svg, new Rectangle(padding, padding, targetWidth, targetHeight), true);
			if( quality == 1 )
			{
				// Nothing left to do if no hi-res rendering happened
				return image;
			}
			// The oversized image is replaced by the downscaled copy, so only the downscaled copy
			// is returned to the caller.
			Bitmap scaledImage = DrawingUtils.ResizeImage(image, size, false);
			image.Dispose();
			return scaledImage;
		}
	}
}
