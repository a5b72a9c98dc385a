/*
 * Extension helpers that put SVG or AnyImage icons on buttons and tool strip items, and that build
 * solid color swatch bitmaps. Each image overload insets the target by a 4-pixel margin scaled by
 * zoom or DPI. It fits a 1:1 shape centered in that inset area and forces at least 8×8 pixels. It
 * then renders the icon at that size.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Svg;

namespace GarreTix.Controls.Utils
{
    public static class ControlUtils
    {
        public static void SetButtonImage(this Button button, byte[] svgIcon, Control context)
        {
            // Takes the zoom from the context control's scale factor; the Button overloads then
            // render at 96 DPI, so the size in pixels already carries the scaling.
            SetButtonImage(button, svgIcon, context.GetScaleFactor());
        }

        public static void SetButtonImage(this Button button, AnyImage? icon, Control context)
        {
            SetButtonImage(button, icon, context.GetScaleFactor());
        }

        public static void SetButtonImage(Button button, AnyImage? icon, float zoom)
        {
            int margin = ApplicationRenderer.Scale(4, zoom);
            // For a 1×1 shape, the fitted rectangle is a centered square inside the margins. The
            // 8-pixel floor keeps tiny or collapsed buttons from yielding an empty bitmap size.
            Rectangle r = DrawingUtils.GetBoundsWithinBounds(new Size(1, 1), new Rectangle(margin, margin, 
                button.Width - margin * 2, button.Height - margin * 2), true, ContentAlignment.MiddleCenter);
            if (r.Width < 8)
                r.Width = 8;
            if (r.Height < 8)
                r.Height = 8;
            // A null icon clears the button image.
            button.Image = icon?.GetBitmap(r.Size, 96);
        }

        public static void SetButtonImage(Button button, byte[] svgIcon, float zoom)
        {
            int margin = ApplicationRenderer.Scale(4, zoom);
            Rectangle r = DrawingUtils.GetBoundsWithinBounds(new Size(1, 1), new Rectangle(margin, margin,
               button.Width - margin * 2, button.Height - margin * 2), true, ContentAlignment.MiddleCenter);
            if (r.Width < 8)
                r.Width = 8;
            if (r.Height < 8)
                r.Height = 8;
            AnyImage icon = SvgIcon.FromBytes(svgIcon);
            Image image = icon.GetBitmap(r.Size, 96);
            button.Image = image;
        }

        public static void SetButtonImage(ToolStripItem button, byte[] svgIcon, Control context)
        {
            // Passes the raw DPI instead of a zoom factor, because this overload renders the
            // bitmap at that DPI.
            SetButtonImage(button, svgIcon, context.GetDpi());
        }

        public static void SetButtonImage(ToolStripItem button, byte[] svgIcon, int dpi)
        {
            // Zoom is derived from the DPI here only to scale the margin; the image itself is
            // rendered at the given DPI.
            float zoom = ApplicationRenderer.GetScaleFactor(dpi);
            int margin = ApplicationRenderer.Scale(4, zoom);
            Rectangle r = DrawingUtils.GetBoundsWithinBounds(new Size(1, 1), new Rectangle(margin, margin,
               button.Width - margin * 2, button.Height - margin * 2), true, ContentAlignment.MiddleCenter);
            if (r.Width < 8)
                r.Width = 8;
            if (r.Height < 8)
                r.Height = 8;
            AnyImage icon = SvgIcon.FromBytes(svgIcon);
            Image image = icon.GetBitmap(r.Size, dpi);
            button.Image = image;
        }

        /// <summary>
        /// Fills a fixed 16×16 bitmap with the color and draws a black 1-pixel border at 0..15, so
        /// the border sits inside the bitmap.
        /// </summary>
        public static void SetColorBitmap(this ToolStripSplitButton button, Color color)
        {
            Bitmap theBitmap = new(16, 16);
            Graphics graphics = Graphics.FromImage(theBitmap);
            graphics.Clear(color);
            graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, 15, 15));
            graphics.Dispose();
            button.Image = theBitmap;
        }

        public static void SetColorBitmap(this Item button, Color color, int dpi)
        {
            // Scales the swatch from 96 DPI; at 144 DPI the size is (int)(16 × 1.5) = 24 and the
            // border runs 0..23.
            int size = (int)(16 * (dpi / 96f));
            Bitmap theBitmap = new(size, size);
            Graphics graphics = Graphics.FromImage(theBitmap);
            graphics.Clear(color);
            graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, size - 1, size - 1));
            graphics.Dispose();
            // The bitmap is created here and handed to the item with OwnedIcon set.
            button.Icon = theBitmap;
            button.OwnedIcon = true;
        }
    }
}
