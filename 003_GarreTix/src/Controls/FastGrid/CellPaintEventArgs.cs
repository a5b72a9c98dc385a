/*
 * Carries the data for owner-drawn grid cells. The grid builds CellPaintEventArgs before a
 * non-fixed cell's background when CustomCellRendering has a DrawCellBackground handler. It builds
 * CellTextPaintEventArgs before that cell's text; this adds the string, font, brush and format the
 * grid would otherwise draw with. Each value is set once in the constructor and is read-only
 * afterwards, so a handler paints with them rather than changing them.
 */
using System;
using System.Drawing;

namespace GarreTix.Controls.FastGrid;

/// <summary>A cell about to be painted by the grid's owner (FastGrid.CustomCellRendering).</summary>
public class CellPaintEventArgs : EventArgs
{
    public CellPaintEventArgs(Graphics graphics, GridCell cell, int rowIndex, int columnIndex, Rectangle cellBounds)
    {
        Graphics = graphics;
        Cell = cell;
        RowIndex = rowIndex;
        ColumnIndex = columnIndex;
        CellBounds = cellBounds;
    }

    public Graphics Graphics { get; }
    public GridCell Cell { get; }
    public int RowIndex { get; }
    public int ColumnIndex { get; }
    public Rectangle CellBounds { get; }
}

/// <summary>A cell's text about to be painted by the grid's owner.</summary>
public class CellTextPaintEventArgs : CellPaintEventArgs
{
    public CellTextPaintEventArgs(Graphics graphics, GridCell cell, int rowIndex, int columnIndex, Rectangle cellBounds,
        string text, Font textFont, Brush textBrush, StringFormat format)
        : base(graphics, cell, rowIndex, columnIndex, cellBounds)
    {
        Text = text;
        TextFont = textFont;
        TextBrush = textBrush;
        Format = format;
    }

    public string Text { get; }
    public Font TextFont { get; }
    public Brush TextBrush { get; }
    public StringFormat Format { get; }
}
