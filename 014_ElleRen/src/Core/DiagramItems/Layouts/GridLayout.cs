/*
 * Computes one cell size from the area, the counts and the offsets, then gives each element a cell
 * position and span and sets its bounds from them. Without AllowMultiCellContent the span is
 * always one cell and the position follows list order; with it, the element's current bounds
 * choose both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Divides the area into Rows by Columns equal cells. Elements go into the cells in order, one
    /// each; with AllowMultiCellContent an element stays where it is and is snapped to the cells it
    /// covers, so that it may span several.
    /// </summary>
    public class GridLayout : ContainerLayout
    {
        public GridLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        public int Rows { get; set; } = 2;

        public int Columns { get; set; } = 2;

        public int HorizontalOffset { get; set; } = 10;

        public int VerticalOffset { get; set; } = 10;

        /// <summary>The elements take the full size of their cells.</summary>
        public bool Stretch { get; set; }

        public bool AllowMultiCellContent { get; set; }

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            // Counts below 1 are treated as 1, which also keeps the divisions below from dividing
            // by zero.
            int columns = Math.Max(1, Columns), rows = Math.Max(1, Rows);
            // Example: width 210, 2 columns, offset 10 gives cells 100 wide and a step of 110;
            // Max(0) keeps cells from going negative when the offsets exceed the area.
            float cellWidth = Math.Max(0, (area.Width - HorizontalOffset * (columns - 1)) / columns);
            float cellHeight = Math.Max(0, (area.Height - VerticalOffset * (rows - 1)) / rows);
            float stepX = cellWidth + HorizontalOffset, stepY = cellHeight + VerticalOffset;

            for (int i = 0; i < elements.Count; i++)
            {
                RectangleF bounds = elements[i].Bounds;
                int column, row, spanX = 1, spanY = 1;
                if (AllowMultiCellContent)
                {
                    // The current position is rounded to the nearest cell start and clamped into
                    // the grid, so elements outside it snap to an edge cell.
                    column = Clamp((int)Math.Round((bounds.X - area.X) / stepX), columns);
                    row = Clamp((int)Math.Round((bounds.Y - area.Y) / stepY), rows);
                    // Adding one offset before dividing counts the gaps a spanning element covers:
                    // width 210 gives (210 + 10) / 110, rounded to 2 cells; the span is cut where
                    // it would pass the last column.
                    spanX = Math.Min(columns - column, Math.Max(1, (int)Math.Round((bounds.Width + HorizontalOffset) / stepX)));
                    spanY = Math.Min(rows - row, Math.Max(1, (int)Math.Round((bounds.Height + VerticalOffset) / stepY)));
                }
                else
                {
                    column = i % columns;
                    // row is not capped at Rows, so elements past Rows * Columns continue in rows
                    // below the last one.
                    row = i / columns;
                }
                // A span of n cells covers n steps less the one trailing offset.
                var cell = new RectangleF(area.X + column * stepX, area.Y + row * stepY,
                    spanX * stepX - HorizontalOffset, spanY * stepY - VerticalOffset);
                // A multi-cell element always fills its cells; otherwise it keeps its size and is
                // centred in the cell.
                elements[i].Bounds = Stretch || AllowMultiCellContent
                    ? cell
                    : new RectangleF(cell.X + (cell.Width - bounds.Width) / 2, cell.Y + (cell.Height - bounds.Height) / 2, bounds.Width, bounds.Height);
            }
        }

        private static int Clamp(int value, int count)
        {
            // Keeps an index within 0 to count - 1.
            return Math.Max(0, Math.Min(count - 1, value));
        }
    }
}
