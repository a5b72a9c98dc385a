/*
 * Takes one snapshot of the whole virtual screen when constructed and shows it in a borderless,
 * topmost form that covers exactly that area, so the user picks a color from a still image rather
 * than the live screen. Each mouse move stores the cursor position, resamples PickedColor from the
 * snapshot and repaints a magnifier with a 9x9 grid of enlarged pixels and a hex label. Left click
 * or Enter closes with OK. Right click or Escape closes with Cancel. The snapshot is released on
 * dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarreTix.Controls.ColorCombo;

/// <summary>
/// Fullscreen overlay for one-shot screen eyedrop.
/// </summary>
internal sealed class ScreenColorPickerOverlay : Form
{
    /// <summary>
    /// Filled in the constructor and set back to null on dispose. UpdateSampledColor returns early
    /// while it is null.
    /// </summary>
    private Bitmap? _screenBitmap;
    /// <summary>
    /// Held in client coordinates. Because Bounds equals the virtual screen and the snapshot starts
    /// at its top-left corner, these are also bitmap coordinates.
    /// </summary>
    private Point _cursorPos;

    /// <summary>Gets the sampled color when the overlay closes.</summary>
    public Color PickedColor { get; private set; } = Color.Black;

    public ScreenColorPickerOverlay()
    {
        Rectangle vs = SystemInformation.VirtualScreen;
        _screenBitmap = new Bitmap(vs.Width, vs.Height);
        using (Graphics graphics = Graphics.FromImage(_screenBitmap))
        {
            // The source is the virtual screen's origin, which can be negative with several
            // monitors. It is copied to bitmap (0,0), so bitmap pixel (x,y) is screen point
            // vs.Location offset by (x,y).
            graphics.CopyFromScreen(vs.Location, Point.Empty, vs.Size);
        }

        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        Bounds = vs;
        TopMost = true;
        ShowInTaskbar = false;
        DoubleBuffered = true;
        Cursor = Cursors.Cross;
        KeyPreview = true;

        // Seeds the position so PickedColor already holds a real sample if Enter is pressed before
        // the mouse moves.
        _cursorPos = PointToClient(Cursor.Position);
        UpdateSampledColor();
    }

    private void UpdateSampledColor()
    {
        if (_screenBitmap is null)
        {
            return;
        }

        // Clamps into the bitmap so GetPixel stays in range. For example, X of -3 becomes 0, and X
        // equal to the width becomes width minus 1.
        int x = Math.Max(0, Math.Min(_screenBitmap.Width - 1, _cursorPos.X));
        int y = Math.Max(0, Math.Min(_screenBitmap.Height - 1, _cursorPos.Y));
        PickedColor = _screenBitmap.GetPixel(x, y);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        _cursorPos = e.Location;
        UpdateSampledColor();
        Invalidate();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        if (e.Button == MouseButtons.Left)
        {
            // Resamples at the click point itself, so the result does not depend on a move event
            // having arrived first.
            _cursorPos = e.Location;
            UpdateSampledColor();
            DialogResult = DialogResult.OK;
            Close();
        }
        else if (e.Button == MouseButtons.Right)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);

        if (e.KeyCode == Keys.Escape)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        else if (e.KeyCode == Keys.Enter)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics graphics = e.Graphics;

        if (_screenBitmap is not null)
        {
            graphics.DrawImageUnscaled(_screenBitmap, 0, 0);
        }

        // halfGrid 4 gives 9 cells per side. At 11 pixels per cell, gridPixels is 99.
        const int halfGrid = 4;
        const int cellSize = 11;
        const int gridPixels = (halfGrid * 2 + 1) * cellSize;
        const int magnifierOffsetX = 20;
        const int magnifierOffsetY = 20;

        int magnifierX = _cursorPos.X + magnifierOffsetX;
        int magnifierY = _cursorPos.Y + magnifierOffsetY;

        // Flips the magnifier to the left of the cursor when it plus a 10-pixel margin would pass
        // the right edge. With width 1920 and cursor X 1850, 1870 + 99 + 10 exceeds 1920, so X
        // becomes 1850 - 99 - 20 = 1731.
        if (magnifierX + gridPixels + 10 > Width)
        {
            magnifierX = _cursorPos.X - gridPixels - magnifierOffsetX;
        }

        // The extra 36 leaves room for the 4-pixel gap and 24-pixel info strip below the grid.
        // When flipped upward, the extra 30 keeps that strip above the cursor.
        if (magnifierY + gridPixels + 36 > Height)
        {
            magnifierY = _cursorPos.Y - gridPixels - magnifierOffsetY - 30;
        }

        Rectangle outerRect = new(magnifierX, magnifierY, gridPixels, gridPixels);
        graphics.SmoothingMode = SmoothingMode.AntiAlias;

        for (int row = -halfGrid; row <= halfGrid; row++)
        {
            for (int col = -halfGrid; col <= halfGrid; col++)
            {
                // Neighbours beyond the bitmap edge are clamped, so cells near the edge repeat the
                // border pixel.
                int srcX = Math.Max(0, Math.Min(_screenBitmap!.Width - 1, _cursorPos.X + col));
                int srcY = Math.Max(0, Math.Min(_screenBitmap.Height - 1, _cursorPos.Y + row));
                Color c = _screenBitmap.GetPixel(srcX, srcY);
                Rectangle cell = new Rectangle(
                    magnifierX + (col + halfGrid) * cellSize,
                    magnifierY + (row + halfGrid) * cellSize,
                    cellSize,
                    cellSize);

                using (SolidBrush brush = new(c))
                {
                    graphics.FillRectangle(brush, cell);
                }

                using (Pen gridPen = new(Color.FromArgb(40, 128, 128, 128)))
                {
                    graphics.DrawRectangle(gridPen, cell);
                }
            }
        }

        // The cell at index halfGrid in both directions shows the pixel under the cursor, the one
        // PickedColor comes from.
        Rectangle centerCell = new(
            magnifierX + halfGrid * cellSize,
            magnifierY + halfGrid * cellSize,
            cellSize,
            cellSize);
        using (Pen white2 = new(Color.White, 2f))
        {
            graphics.DrawRectangle(white2, centerCell);
        }

        using (Pen blackBorder = new(Color.Black, 1f))
        {
            graphics.DrawRectangle(blackBorder, Rectangle.Inflate(centerCell, 1, 1));
        }

        using (Pen darkOuter = new(Color.FromArgb(230, 30, 41, 59), 2f))
        {
            graphics.DrawRectangle(darkOuter, outerRect);
        }

        Rectangle infoRect = new(magnifierX, magnifierY + gridPixels + 4, gridPixels, 24);
        using (SolidBrush infoBg = new(Color.FromArgb(230, 15, 23, 42)))
        {
            graphics.FillRectangle(infoBg, infoRect);
        }

        Rectangle swatchRect = new(infoRect.X + 5, infoRect.Y + 5, 14, 14);
        using (SolidBrush pickBrush = new(PickedColor))
        {
            graphics.FillRectangle(pickBrush, swatchRect);
        }
        using (Pen whiteSmall = new(Color.White))
        {
            graphics.DrawRectangle(whiteSmall, swatchRect);
        }

        // Alpha is left out. Each of R, G and B is written as two uppercase hex digits.
        string hexLabel = $"#{PickedColor.R:X2}{PickedColor.G:X2}{PickedColor.B:X2}";
        using (Font labelFont = new("Segoe UI", 8.5f, FontStyle.Bold))
        using (SolidBrush textBrush = new(Color.White))
        {
            graphics.DrawString(hexLabel, labelFont, textBrush, infoRect.X + 24, infoRect.Y + 4);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _screenBitmap?.Dispose();
            _screenBitmap = null;
        }

        base.Dispose(disposing);
    }
}
