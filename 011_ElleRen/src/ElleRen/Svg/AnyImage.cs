using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ElleRen.Svg
{
    /// <summary>
    /// An image that is either a bitmap or an SVG icon; SVG icons are rendered at the size and dpi
    /// they are drawn at.
    /// </summary>
    public class AnyImage : IDisposable
    {
        public const int SmallSize = 16;
        public const int NormalSize = 32;

        public Image Image { get; }
        public SvgIcon SvgIcon { get; }

        public AnyImage(Image image)
        {
            Image = image;
        }

        public AnyImage(SvgIcon svgIcon)
        {
            SvgIcon = svgIcon;
        }

        public static implicit operator AnyImage(Image image)
        {
            return image == null ? null : new AnyImage(image);
        }

        /// <summary>
        /// The natural size: the bitmap's, or the SVG document's width and height (its view box
        /// when it names none), scaled to the dpi.
        /// </summary>
        public Size GetSize(int dpi = 96)
        {
            if (Image != null) return Image.Size;
            RectangleF bounds = SvgIcon.Svg.Width > 0 && SvgIcon.Svg.Height > 0
                ? new RectangleF(0, 0, SvgIcon.Svg.Width, SvgIcon.Svg.Height)
                : SvgIcon.Svg.GetBounds();
            return new Size((int)Math.Ceiling(bounds.Width * dpi / 96f), (int)Math.Ceiling(bounds.Height * dpi / 96f));
        }

        public Size GetSize(Graphics graphics, int dpi)
        {
            return GetSize(dpi);
        }

        public Bitmap GetBitmap()
        {
            return GetBitmap(GetSize(), 96);
        }

        /// <summary>
        /// A bitmap of the given size in pixels; SVG renders are cached and shared, so the caller
        /// must not dispose them.
        /// </summary>
        public Bitmap GetBitmap(Size size, int dpi)
        {
            if (SvgIcon != null)
                return SvgIconRenderer.GetInstance(dpi / 96f).GetBitmap(SvgIcon, size);
            if (Image is Bitmap bitmap && bitmap.Size == size)
                return bitmap;
            return new Bitmap(Image, size);
        }

        public Image GetIcon(int size, Control control)
        {
            float zoom = control.DeviceDpi / 96f;
            int pixels = (int)Math.Round(size * zoom);
            return GetBitmap(new Size(pixels, pixels), control.DeviceDpi);
        }

        public Image GetSmallIcon(Control control) => GetSmallIcon(control.DeviceDpi / 96f);

        public Image GetSmallIcon(float zoom) => GetZoomedIcon(SmallSize, zoom);

        public Image GetNormalIcon(Control control) => GetNormalIcon(control.DeviceDpi / 96f);

        public Image GetNormalIcon(float zoom) => GetZoomedIcon(NormalSize, zoom);

        /// <summary>The icon at the size of a ribbon's large images (32 pixels at 96 dpi), as forms show for their window.</summary>
        public Image GetLargeIcon(Control control) => GetZoomedIcon(32, control.DeviceDpi / 96f);

        private Image GetZoomedIcon(int size, float zoom)
        {
            int pixels = (int)Math.Round(size * zoom);
            return GetBitmap(new Size(pixels, pixels), (int)Math.Round(96 * zoom));
        }

        /// <summary>
        /// Draws into the bounds. The colours, dark mode, disabled look and pen width apply to SVG
        /// icons; a bitmap is only drawn faded when disabled. The accent colour stands in for the
        /// border colour when none is given.
        /// </summary>
        public void Draw(Graphics g, Rectangle bounds, int dpi = 96, Color? borderColor = null, Color? fillColor = null, bool imageScaleAdjust = false, bool disabled = false, float? penWidth = null, Color? accentColor = null)
        {
            if (SvgIcon != null)
            {
                SvgIconRenderer.GetInstance(dpi / 96f).Render(g, SvgIcon, bounds, borderColor ?? accentColor, fillColor, imageScaleAdjust, disabled, penWidth);
                return;
            }
            if (!disabled)
            {
                g.DrawImage(Image, bounds);
                return;
            }
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = 0.45f });
                g.DrawImage(Image, bounds, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        /// <summary>
        /// Draws the icon recoloured onto the command palette's two-colour ramp.
        /// </summary>
        public void DrawWithCommandPalette(Graphics g, Rectangle bounds, int dpi, bool darkMode, bool disabled = false)
        {
            if (SvgIcon != null)
                SvgIconRenderer.GetInstance(dpi / 96f).RenderCommand(g, SvgIcon, bounds, darkMode, disabled);
            else
                CommandIconPalette.DrawBitmap(g, Image, bounds, darkMode, disabled);
        }

        public void Dispose()
        {
            Image?.Dispose();
        }
    }
}
