using System.Drawing;
using System.Windows.Forms;

using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using Shape = System.Drawing.Rectangle;
using View = System.Windows.Forms.Control;

namespace GarreTix.Common.Utils
{
    /// <summary>Provides DPI-related utility methods that compensate for the differences
    /// between the bitmap-based drawing used by the application and the scalable
    /// fonts, used by Windows Forms.</summary>
    /// <remarks>Zoom in this context means Query-Time Scaling, as opposed to Draw-Time
    /// Scaling.  Draw-time scaling draws everything at the normal size into an
    /// off-screen bitmap, and then scales up that bitmap.  Query-Time scaling
    /// multiplies up all of the drawing commands by the zoom factor as it draws everything.
    /// Query-Time scaling is better because it draws the most accurate reprentation of
    /// the image at all zoom levels.</remarks>
    public static class ScalingHelper
    {
        /// <summary>Multiply a font height by the current global zoom.</summary>
        /// <param name="font">The font that needs to be zoomed</param>
        /// <returns>The zoomed font</returns>
        public static Font ZoomFont(Font font)
        {
            // AdditionalZoom is stored as an offset from 1, so 0 means no extra zoom and 0.5 means
            // 150%.
            return ZoomFont(font, 1f + ApplicationRenderer.AdditionalZoom);
        }

        /// <summary>Multiply a font height the current global zoom.</summary>
        /// <param name="font">The font that needs to be zoomed</param>
        /// <param name="additionalZoom">Zoom factor</param>
        /// <returns>The zoomed font</returns>
        public static Font ZoomFont(Font font, float additionalZoom)
        {
            if (font is null) return font;
            // At a factor of exactly 1 the same Font instance is returned rather than a copy; the
            // caller must not dispose it as if it were new.
            if (additionalZoom is 1f) return font;
            // Each other factor creates a new Font that the caller owns and must dispose. For
            // example, 10pt at 1.5 gives 15pt.
            return new Font(font.FontFamily, font.Size * additionalZoom, font.Style);
        }

        /// <summary>Multiply the padding values by the zoom.</summary>
        /// <param name="padding">Padding to adjust.</param>
        /// <param name="zoom">Zoom factor.</param>
        /// <returns>A new padding structure that notes the zoomed amount.</returns>
        public static Padding ZoomPadding(Padding padding, float zoom)
        {
            // Each side is truncated toward zero after scaling. For example, 3 at 1.5 gives 4
            // (from 4.5), so a zoom followed by an unzoom may not give back the original.
            return new Padding(
                (int)(padding.Left * zoom),
                (int)(padding.Top * zoom),
                (int)(padding.Right * zoom),
                (int)(padding.Bottom * zoom));
        }

        /// <summary>Get the relative Dpi, which is the amount of Dpi, relative to the original 96 Dpi.</summary>
        /// <param name="currentDpi">The current device dpi.</param>
        /// <returns>The dpi, relative to normal 96 DPI.</returns>
        public static float GetRelativeDpi(float currentDpi)
        {
            // For example, 144 dpi gives 1.5 and 96 dpi gives 1.0.
            return currentDpi / 96;
        }

        /// <summary>Get the current zoom amount from the Dpi of the current form. </summary>
        /// <param name="control">The control that is being queried.</param>
        /// <returns>1.0 if no zoom is applied; 1.5 for 150% zoom; 2.0 for 200% zoom.</returns>
        public static float GetFontZoom(View control)
        {
            if (control is null || control.IsDisposed)
            {
                return 1.0f;
            }

            using (var graphics = (control as View).CreateGraphics())
            {
                // graphics.DpiY is the baseline. The ratio against DeviceDpi reflects how far the
                // control's DPI differs from what the Graphics reports.
                int normalDpi = (int)graphics.DpiY; // The horizontal and vertical DPIs are the same

                // If this is a UserControl, then use the DPI of the parent
                var aUserView = control as UserControl;
                // A UserControl takes the DPI of its parent form when it has one, otherwise its
                // own DeviceDpi.
                float currentDpiY = (float)((aUserView != null && aUserView.ParentForm != null) ? aUserView.ParentForm.DeviceDpi : control.DeviceDpi);
                // The DPI ratio and the global zoom multiply together. For example, 144/96 with
                // AdditionalZoom 0.5 gives 1.5 × 1.5 = 2.25.
                return currentDpiY / normalDpi * (1f + ApplicationRenderer.AdditionalZoom);
            }
        }

        /// <summary>Multiply the given rectangle with the current DPI from the form.</summary>
        /// <param name="rect">The rectangle that should be changed.</param>
        /// <param name="dpi">The current DPI.</param>
        /// <returns>An updated rectangle.</returns>
        public static Shape ZoomRect(Shape rect, int dpi)
        {
            float relativeDpi = GetRelativeDpi(dpi) * (1f + ApplicationRenderer.AdditionalZoom);
            // Position and size are scaled by the same factor and truncated. For example, at 144
            // dpi with no extra zoom, a width of 101 becomes 151.
            return new Shape((int)(rect.Left * relativeDpi), (int)(rect.Top * relativeDpi), (int)(rect.Width * relativeDpi), (int)(rect.Height * relativeDpi));
        }

        /// <summary>Divide the given rectangle with the current DPI from the form.</summary>
        /// <param name="rect">The rectangle that should be changed.</param>
        /// <param name="dpi">The current DPI.</param>
        /// <returns>An updated rectangle.</returns>
        public static Shape UnzoomRect(Shape rect, int dpi)
        {
            float relativeDpi = GetRelativeDpi(dpi) * (1f + ApplicationRenderer.AdditionalZoom);
            // This is the inverse of ZoomRect, but because both directions truncate, a round trip
            // can lose a pixel.
            return new Shape((int)(rect.Left / relativeDpi), (int)(rect.Top / relativeDpi), (int)(rect.Width / relativeDpi), (int)(rect.Height / relativeDpi));
        }


        /// <summary>Adjust the font for the given forms DPI.</summary>
        /// <param name="source">The Form the font came from.</param>
        /// <param name="target">The form the font is going into.</param>
        /// <param name="sourceFont">The original font.</param>
        /// <returns>A new font delta for the previous font.</returns>
        public static Font AdjustFontForDpi(View source, View target, Font sourceFont)
        {
            // The font is rescaled by the ratio of target DPI to source DPI. For example, going
            // from 96 to 144 turns 9pt into 13.5pt; equal DPIs return the same Font instance.
            return ZoomFont(sourceFont, (float)target.DeviceDpi / source.DeviceDpi);
        }

        /// <summary>Convert the normal unzoomed full-rez size to the values used by the current form.</summary>
        /// <param name="size">A size in unzoomed rez.</param>
        /// <param name="target">The target form.</param>
        /// <returns>A size zoomed rez.</returns>
        public static int GetNormalizedSize(int size, View target)
        {
            // This divides by relative DPI only; the global AdditionalZoom is not applied here.
            // For example, 150 at 144 dpi gives 100.
            return (int) (size / (target.DeviceDpi / 96f));
        }

        /// <summary>Convert the normal unzoomed full-rez rectangle to the values used by the current form.</summary>
        /// <param name="rect">A rectangle in unzoomed rez.</param>
        /// <param name="target">The target form.</param>
        /// <returns>A rectangle zoomed rez.</returns>

        public static Shape GetNormalizedSize(Shape rect, View target)
        {
            // The 96f literal forces float division, because integer division would turn 120/96
            // into 1.
            float relativeDpi = target.DeviceDpi / 96f;
            return new Shape((int)(rect.X / relativeDpi), (int)(rect.Y / relativeDpi),
                (int)(rect.Width / relativeDpi), (int)(rect.Height / relativeDpi));
        }

        /// <summary>Convert the normalized size to one normalized to the full-rez.</summary>
        /// <param name="size">The zoomed rez.</param>
        /// <param name="target">The target form.</param>
        /// <returns>The full rez.</returns>
        public static int ScaleNormalized(int size, View target)
        {
            // This is the inverse of GetNormalizedSize. For example, 100 at 144 dpi gives 150;
            // truncation means a round trip can drop a pixel.
            return (int)(size * (target.DeviceDpi / 96f));
        }

        /// <summary>Convert the normalized rectangle to one normalized to the full-rex rectangle.</summary>
        /// <param name="rect">The zoomed rez.</param>
        /// <param name="target">The target form.</param>
        /// <returns>The full rez</returns>
        public static Shape ScaleNormalized(Shape rect, View target)
        {
            float relativeDpi = target.DeviceDpi / 96f;
            return new Shape((int)(rect.X * relativeDpi), (int)(rect.Y * relativeDpi),
                (int)(rect.Width * relativeDpi), (int)(rect.Height * relativeDpi));
        }

        /// <summary>Get the rectangle that defines a form that should appear centered on the currend screen.</summary>
        /// <param name="form">The form that should be centered.</param>
        /// <returns>A new rectangle with the center location Bounds.</returns>
        public static Shape GetCenterFormBounds(Form form)
        {
            var workingArea = Screen.GetWorkingArea(form.Bounds);
            Point center = DrawingUtils.GetCenter(workingArea);
            Size size = ApplicationRenderer.Scale(new Size(form.Width, form.Height), form);
            // The scaled size is centred on the working area of the screen the form is on now, not
            // its current location.
            return new Shape(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height);
        }
    }
}
