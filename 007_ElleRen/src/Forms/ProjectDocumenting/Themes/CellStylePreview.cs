/*
 * Paints a sample cell for CellStyle: a background fill, a line of sample text in the style's font
 * and color, and the borders on top. With no style it paints only the base background. Setting
 * CellStyle repaints the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.TextRendering.Objects;

namespace ElleRen.Forms.ProjectDocumenting.Themes;

/// <summary>
/// Shows how a table cell of a documentation theme looks with a cell style: its background, its
/// borders and a sample text in its text style.
/// </summary>
public class CellStylePreview : Control
{
    private CellStyle? cellStyle;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CellStyle? CellStyle
    {
        get { return cellStyle; }
        set
        {
            cellStyle = value;
            Invalidate();
        }
    }

    public CellStylePreview()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (cellStyle == null)
            return;
        // One pixel smaller than the control, so lines on the right and bottom edges stay inside
        // it.
        Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
        using (var background = new SolidBrush(cellStyle.BackgroundColor))
            e.Graphics.FillRectangle(background, bounds);
        var textStyle = cellStyle.TextStyle;
        // Without a TextStyle the control's own font and ForeColor are used.
        Font font = textStyle?.Font ?? Font;
        using (var foreground = new SolidBrush(textStyle?.GetForeColor() ?? ForeColor))
        using (var format = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            e.Graphics.DrawString("AaBbCc 123", font, foreground, Rectangle.Inflate(bounds, -3, 0), format);
        // Drawn last, so the borders lie over the fill and the text.
        cellStyle.Borders?.DrawBorders(new GdiGraphics(e.Graphics), bounds);
    }
}
