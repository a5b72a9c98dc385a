/*
 * Provides an off-screen GDI+ surface and string formats for measuring text at a chosen resolution
 * and page unit. The constructor sets up a 1×1 bitmap at the requested DPI and a Graphics over it,
 * then copies the two typographic base formats into measure formats that can be replaced. Callers
 * measure through MeasureGraphics and call Dispose to release the Graphics and the bitmap.
 */
using System.Drawing;
using System.Drawing.Text;

namespace GarreTix.Common.TextRendering;

public class TextMeasureContext : IDisposable {
    /// <summary>
    /// Typographic formats with no wrapping, clipping or trimming and with trailing spaces counted,
    /// so a measured width covers the whole string on one line. The right-to-left variant adds only
    /// the direction flag.
    /// </summary>
    private StringFormat defaultFormat = new StringFormat(StringFormat.GenericTypographic)
                                                             { Trimming = StringTrimming.None, FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip };
    private StringFormat rightToLeftFormat = new StringFormat(StringFormat.GenericTypographic)
                                                             { Trimming = StringTrimming.None, FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip | StringFormatFlags.DirectionRightToLeft };

    public StringFormat DefaultFormat => defaultFormat;
    public StringFormat RightToLeftFormat => rightToLeftFormat;

    /// <summary>
    /// Separate instances copied from the base formats, so replacing or changing them leaves
    /// DefaultFormat and RightToLeftFormat as they were.
    /// </summary>
    private StringFormat defaultMeasureFormat;
    public StringFormat DefaultMeasureFormat { get => defaultMeasureFormat; set => defaultMeasureFormat = value; }

    private StringFormat defaultRightToLeftMeasureFormat;
    public StringFormat DefaultRightToLeftMeasureFormat { get => defaultRightToLeftMeasureFormat; set => defaultRightToLeftMeasureFormat = value; }

    private Graphics measureGraphics;
    public Graphics MeasureGraphics { get => measureGraphics; set => measureGraphics = value; }

    private Bitmap helperBitmap;
    public Bitmap HelperBitmap { get => helperBitmap; set => helperBitmap = value; }

    /// <summary>
    /// A pageScale of 0 leaves the Graphics' default page scale in place.
    /// </summary>
    public TextMeasureContext(int dpi, GraphicsUnit graphicsUnit, float pageScale) {
        if (helperBitmap == null) {
            helperBitmap = new Bitmap(1, 1);
            helperBitmap.SetResolution(dpi, dpi);
        }
        MeasureGraphics = Graphics.FromImage(helperBitmap);
        MeasureGraphics.PageUnit = graphicsUnit;
        if (pageScale != 0) {
            MeasureGraphics.PageScale = pageScale;
        }
        defaultMeasureFormat = new StringFormat(defaultFormat);
        defaultRightToLeftMeasureFormat = new StringFormat(rightToLeftFormat);
    }

    /// <summary>
    /// Disposes the Graphics before the bitmap it draws on and nulls both, so a repeated call does
    /// nothing.
    /// </summary>
    public void Dispose() {
        if (measureGraphics != null) {
            measureGraphics.Dispose();
            measureGraphics = null;
        }
        if (helperBitmap != null) {
            helperBitmap.Dispose();
            helperBitmap = null;
        }
    }
}
