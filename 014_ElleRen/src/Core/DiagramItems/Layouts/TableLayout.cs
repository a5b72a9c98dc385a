using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Layouts
{
    /// <summary>
    /// Puts the nested elements into the cells of a table, row by row (column by column when
    /// vertical), each column as wide as its widest element and each row as high as its highest.
    /// </summary>
    public class TableLayout : ContainerLayout, IDirectionalFlowLayout
    {
        public TableLayout(ConcreteDiagramElementBase container) : base(container)
        {
        }

        public int Rows { get; set; } = 1;

        public int Columns { get; set; } = 1;

        /// <summary>The number of rows follows from the elements (all of them when columns are automatic too).</summary>
        public bool AutoRows { get; set; } = true;

        public bool AutoColumns { get; set; } = true;

        public int HorizontalOffset { get; set; } = 10;

        public int VerticalOffset { get; set; } = 10;

        /// <summary>The elements take the full size of their cells.</summary>
        public bool Stretch { get; set; }

        public bool IsVertical { get; set; }

        public bool IsRightToLeft { get; set; }

        public bool IsBottomToTop { get; set; }

        /// <summary>Every second row (column when vertical) runs the other way.</summary>
        public bool AlternateFlowDirection { get; set; }

        protected override void Arrange(List<IConcreteDiagramElement> elements, RectangleF area)
        {
            int count = elements.Count;
            int columns = Math.Max(1, Columns), rows = Math.Max(1, Rows);
            if (AutoColumns && AutoRows)
            {
                int side = (int)Math.Ceiling(Math.Sqrt(count));
                if (IsVertical) { rows = side; columns = (count + side - 1) / side; }
                else { columns = side; rows = (count + side - 1) / side; }
            }
            else if (AutoColumns)
                columns = (count + rows - 1) / rows;
            else if (AutoRows)
                rows = (count + columns - 1) / columns;
            else if (IsVertical)
                columns = Math.Max(columns, (count + rows - 1) / rows);
            else
                rows = Math.Max(rows, (count + columns - 1) / columns);

            var cells = new Point[count];
            int perLine = IsVertical ? rows : columns;
            for (int i = 0; i < count; i++)
            {
                int line = i / perLine, index = i % perLine;
                if (AlternateFlowDirection && line % 2 == 1)
                    index = perLine - 1 - index;
                int column = IsVertical ? line : index, row = IsVertical ? index : line;
                if (IsRightToLeft) column = columns - 1 - column;
                if (IsBottomToTop) row = rows - 1 - row;
                cells[i] = new Point(column, row);
            }

            var widths = new float[columns];
            var heights = new float[rows];
            for (int i = 0; i < count; i++)
            {
                widths[cells[i].X] = Math.Max(widths[cells[i].X], elements[i].Bounds.Width);
                heights[cells[i].Y] = Math.Max(heights[cells[i].Y], elements[i].Bounds.Height);
            }

            for (int i = 0; i < count; i++)
            {
                float x = area.X + widths.Take(cells[i].X).Sum() + HorizontalOffset * cells[i].X;
                float y = area.Y + heights.Take(cells[i].Y).Sum() + VerticalOffset * cells[i].Y;
                SizeF size = Stretch ? new SizeF(widths[cells[i].X], heights[cells[i].Y]) : elements[i].Bounds.Size;
                elements[i].Bounds = new RectangleF(new PointF(x, y), size);
            }
        }
    }
}
