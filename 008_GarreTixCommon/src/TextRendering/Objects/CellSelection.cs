/*
 * Represents one selected table cell by column and row, and maps the cell's bounds onto the
 * rendered output of its table.
 */
using System.Drawing;
using System.Linq;

namespace GarreTix.Common.TextRendering.Objects
{
    public class CellSelection : IObjectPartSelection
    {
        public TableCell Cell { get; private set; }
        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }

        public CellSelection(TableCell cell, int columnIndex, int rowIndex)
        {
            Cell = cell;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public Rectangle GetBounds(TextRenderer renderer)
        {
            RectangleF boundsPx = Cell.GetBoundsInPx(renderer.Dpi);
            // Among the table's rendered parts that overlap the cell, the one with the largest
            // source Y is used; if none overlaps, the bounds are empty.
            RenderedPart firstRenderedPart = renderer.Rendering.GetPartsOfObject(Cell.Table).Where(x => x.RenderedSourceArea.IntersectsWith(boundsPx)).OrderByDescending(x => x.RenderedSourceArea.Y).FirstOrDefault();
            if (firstRenderedPart == null)
            { 
                return Rectangle.Empty;
            }
            // Moves the bounds from source to screen coordinates: a cell at (10, 300) in a part
            // whose source starts at (0, 250) and which is drawn at (50, 20) ends at (60, 70).
            boundsPx.Offset(firstRenderedPart.BoundsPx.Location);
            boundsPx.Offset(new PointF(-firstRenderedPart.RenderedSourceArea.X, -firstRenderedPart.RenderedSourceArea.Y));
            return Rectangle.Round(boundsPx);
        }
    }
}
