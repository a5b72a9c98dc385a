/*
 * Draws single-line, alpha-composited theme text, optionally glowing, onto a window.
 * DrawTextOnGlass enlarges the requested bounds by the glow size on every side and renders the
 * text with DrawThemeTextEx into a top-down 32-bit DIB selected into a memory DC. It then BitBlts
 * that bitmap onto the window's DC at the enlarged rectangle. The private structs mirror the
 * native layouts they are passed to by reference. The theme handle comes from a
 * VisualStyleRenderer for the active window caption, so drawing depends on visual styles being
 * available.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;

namespace TransparentFormTest
{
    /// <summary>
    /// Holds no fields; every GDI object DrawTextOnGlass uses is created inside that call.
    /// </summary>
    class AeroGlassText
    {
        #region Private Declarations

        // save + release DC
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetDC(IntPtr hdc);

        /// <summary>
        /// Returns 0 on failure, which is what DrawTextOnGlass checks before drawing.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern int SaveDC(IntPtr hdc);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern int ReleaseDC(IntPtr hdc, int state);

        // memory DC
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        // select gdi object
        [DllImport("gdi32.dll", ExactSpelling = true)]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        // delete DC
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool DeleteDC(IntPtr hdc);

        // Draw pre-rendered Text on Glass
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdc, int nXDest, int nYDest,
            int nWidth, int nHeight, IntPtr hdcSrc,
            int nXSrc, int nYSrc, uint dwRop);

        /// <summary>
        /// The Unicode CharSet makes the string marshal as UTF-16, and ExactSpelling binds to the
        /// export name exactly as written.
        /// </summary>
        [DllImport("UxTheme.dll", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int DrawThemeTextEx(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, string text, int iCharCount, int dwFlags, ref RECT pRect, ref DTTOPTS pOptions);

        // draw text on top of glass, with alpha
        [DllImport("UxTheme.dll", ExactSpelling = true, SetLastError = true)]
        private static extern int DrawThemeText(
            IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, string text,
            int iCharCount, int dwFlags1, int dwFlags2, ref RECT pRect);

        // device independent bitmap
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr CreateDIBSection(
            IntPtr hdc, ref BITMAPINFO pbmi, uint iUsage, int ppvBits,
            IntPtr hSection, uint dwOffset);

        /// <summary>
        /// DTT flags tell DrawThemeTextEx which DTTOPTS fields to honour; they are ORed into
        /// DTTOPTS.dwFlags.
        /// </summary>
        const int DTT_COMPOSITED = 8192, DTT_GLOWSIZE = 2048, DTT_TEXTCOLOR = 1;

        /// <summary>
        /// Text format flags ORed together for DrawThemeTextEx: one line, centred both ways, with
        /// no ampersand prefix processing.
        /// </summary>
        const int DT_SINGLELINE = 32,
            DT_CENTER = 1,
            DT_VCENTER = 4,
            DT_NOPREFIX = 2048;

        /// <summary>
        /// The raster operation for BitBlt and the DIB settings used when building the bitmap.
        /// </summary>
        const int SRCCOPY = 0x00CC0020,
            CAPTUREBLT = 0x40000000,
            BI_RGB = 0,
            DIB_RGB_COLORS = 0;

        /// <summary>
        /// Shadow offset nested inside DTTOPTS.
        /// </summary>
        private struct POINTAPI
        {
            public int x;
            public int y;
        }
        /// <summary>
        /// Field order and types must match the native structure, because it is passed by reference
        /// and its marshalled size is written into dwSize.
        /// </summary>
        private struct DTTOPTS
        {
            public uint dwSize;
            public uint dwFlags;
            public uint crText;
            public uint crBorder;
            public uint crShadow;
            public int iTextShadowType;
            public POINTAPI ptShadowOffset;
            public int iBorderSize;
            public int iFontPropId;
            public int iColorPropId;
            public int iStateId;
            public int fApplyOverlay;
            public int iGlowSize;
            public IntPtr pfnDrawTextCallback;
            public int lParam;
        }

        /// <summary>
        /// Holds edges rather than width and height; it is used both for window coordinates and for
        /// coordinates local to the bitmap.
        /// </summary>
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        #endregion
        #region Public Definations

        // structures
        private struct BITMAPINFOHEADER
        {
            public int biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public int biCompression;
            public int biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public int biClrUsed;
            public int biClrImportant;
        }

        private struct RGBQUAD
        {
            public byte rgbBlue;
            public byte rgbGreen;
            public byte rgbRed;
            public byte rgbReserved;
        }

        /// <summary>
        /// Header plus one colour entry; with 32-bit BI_RGB pixels the colour table is not used.
        /// </summary>
        private struct BITMAPINFO
        {
            public BITMAPINFOHEADER bmiHeader;
            public RGBQUAD bmiColors;
        }

        /// <summary>
        /// Define text style
        /// </summary>
        public enum TextStyle
        {
            Normal = 0,
            Glowing = 1
        }

        #endregion

        /// <summary>
        /// Draw text onto area
        /// </summary>
        /// <param name="hwnd">Window handle</param> 
        /// <param name="text">Text to write</param>
        /// <param name="font">Font</param>
        /// <param name="forecolor">Forecolor</param>
        /// <param name="bounds">Bounds</param>
        /// <param name="iglowSize">Defines glowing border radius.</param>
        /// <param name="textStyle">Sets text drawing style.</param>
        public void DrawTextOnGlass(IntPtr hwnd, string text, Font font, Color forecolor,
            Rectangle bounds, int iglowSize, TextStyle textStyle)
        {
            // Worked example: bounds (10,20,100,30) with glow 5 gives rStr left 5, top 15, right
            // 115, bottom 55, so the glow has room on every side.
            RECT rStr = new RECT();
            RECT drawRect = new RECT();
            rStr.left = bounds.Left - iglowSize;
            rStr.right = bounds.Right + iglowSize;
            rStr.top = bounds.Top - iglowSize;
            rStr.bottom = bounds.Bottom + iglowSize;

            // The same area placed at the bitmap origin, here 0,0,110,40, because text is drawn
            // into the memory bitmap and not into the window.
            drawRect.left = 0;
            drawRect.top = 0;
            drawRect.right = rStr.right - rStr.left;
            drawRect.bottom = rStr.bottom - rStr.top;

            IntPtr memDC, bitmap16Bit, bitmapOld, defFont, hWindowDC;
            // The memory DC is created compatible with the window DC, so the bitmap can be copied
            // back with BitBlt.
            IntPtr hCompatibleDC = CreateCompatibleDC(hWindowDC = GetDC(hwnd));
            int dwFlags = DT_SINGLELINE | DT_NOPREFIX | DT_CENTER | DT_VCENTER;
            BITMAPINFO dib = new BITMAPINFO();
            // A negative height makes the DIB top-down, so row 0 is the top and drawRect
            // coordinates map directly onto the bitmap.
            dib.bmiHeader.biHeight = -(rStr.bottom - rStr.top);
            dib.bmiHeader.biWidth = rStr.right - rStr.left;
            dib.bmiHeader.biPlanes = 1;
            dib.bmiHeader.biSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER));
            // 32 bits per pixel gives each pixel an alpha byte, which composited theme text writes
            // into.
            dib.bmiHeader.biBitCount = 32;
            dib.bmiHeader.biCompression = BI_RGB;
            // Drawing goes ahead only if SaveDC succeeded and, below, only if the DIB was created.
            if (SaveDC(hCompatibleDC) != 0)
            {
                // Passing 0 for ppvBits means no pointer to the pixel memory is returned; the
                // bitmap is reached only through the DC.
                bitmap16Bit = CreateDIBSection(hWindowDC, ref dib, DIB_RGB_COLORS, 0, IntPtr.Zero, 0);
                if (bitmap16Bit != IntPtr.Zero)
                {
                    // SelectObject returns the previously selected bitmap, which is kept so it can
                    // be selected back before the DIB is deleted.
                    memDC = SelectObject(hCompatibleDC, bitmap16Bit);
                    // ToHfont creates a new GDI font handle that the caller owns; it is deleted
                    // after cleanup below.
                    IntPtr hfont = font.ToHfont();
                    defFont = SelectObject(hCompatibleDC, hfont);
                    try
                    {
                        // If visual styles are unavailable this constructor throws, and the catch
                        // below turns that into a trace message.
                        VisualStyleRenderer vsr = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);
                        DTTOPTS flags = new DTTOPTS();
                        // Glow is requested only in Glowing mode; iGlowSize is set in both cases
                        // but is read only when DTT_GLOWSIZE is present.
                        if (textStyle == TextStyle.Glowing)
                            flags.dwFlags = DTT_TEXTCOLOR | DTT_GLOWSIZE | DTT_COMPOSITED;
                        else
                            flags.dwFlags = DTT_TEXTCOLOR | DTT_COMPOSITED;

                        uint result = (uint)(SRCCOPY | CAPTUREBLT);
                        // Packs red into the low byte, then green, blue and alpha. For example,
                        // A=255, R=0x10, G=0x20, B=0x30 gives 0xFF302010.
                        uint textColor = (uint)(forecolor.A << 24) | (uint)forecolor.R | (uint)forecolor.G << 8 | (uint)forecolor.B << 16;
                        flags.crText = textColor;

                        // dwSize must hold the structure's size for DrawThemeTextEx to accept the
                        // options.
                        flags.dwSize = (uint)Marshal.SizeOf(typeof(DTTOPTS));
                        flags.iGlowSize = iglowSize;

                        // A count of -1 makes the API treat the string as null-terminated; the
                        // text is centred in drawRect inside the memory bitmap.
                        DrawThemeTextEx(vsr.Handle, hCompatibleDC, 0, 0, text, -1,
                            dwFlags, ref drawRect, ref flags);

                        // Copies the whole bitmap, glow margin included, to rStr's position, so
                        // the text ends up centred on the original bounds.
                        BitBlt(hWindowDC, rStr.left, rStr.top, rStr.right - rStr.left, rStr.bottom - rStr.top,
                            hCompatibleDC, 0, 0, result);
                    }
                    catch (Exception exc)
                    {
                        // Errors are only traced; execution continues to the cleanup below.
                        System.Diagnostics.Trace.WriteLine(exc.Message);
                    }

                    // The original bitmap and font are selected back first, because a GDI object
                    // should not be deleted while it is selected into a DC.
                    SelectObject(hCompatibleDC, memDC);
                    SelectObject(hCompatibleDC, defFont);
                    DeleteObject(bitmap16Bit);
                    DeleteObject(hfont);
                    int state = ReleaseDC(hCompatibleDC, -1);
                    DeleteDC(hCompatibleDC);
                }
            }
        }
    }
}
