/*
 * Holds a table that sits inline in formatted text: a list of rows, each with a relative bottom
 * edge, and a list of column right edges, both stored as fractions of the table's size in
 * millimetres. CalculateCellsLayout turns those fractions and the current size into millimetre
 * bounds for every cell. Calculate measures cell text and grows rows to fit it. The SizeInMM
 * setter runs both and pushes the result to the Container. Drawing, hit testing and edit actions
 * map pixel positions through a RenderedPart's source area back to rows and columns, so a table
 * split over pages draws only the rows that part covers. SaveToXml and LoadFromXml write and read
 * the same layout.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;

namespace GarreTix.Common.TextRendering.Objects
{
    /// <summary>
    /// An inline object made of a grid of TableCell objects. Row and column geometry is kept as
    /// fractions so the grid scales when the size changes. Cell bounds are valid only after
    /// CalculateCellsLayout has run for the current size.
    /// </summary>
    [Serializable]
    public class TableObject : InlineObject
    {
        /// <summary>
        /// Optional styling for padding, background, borders and per-row or per-column cell styles;
        /// when null the table draws a black outline and cells fall back to a default style.
        /// </summary>
        private TableStyle tableStyle;
        /// <summary>
        /// Rows in top-to-bottom order; each row's RelativeBottom is its bottom edge as a fraction
        /// of the table height, so the last row is expected to end at 1.0.
        /// </summary>
        private List<TableRow> rows = new List<TableRow>();
        /// <summary>
        /// Right edge of each column as a fraction of the table width, ascending, with the last
        /// entry at 1.0. Its count is the table's column count, independent of how many cells a row
        /// holds.
        /// </summary>
        private List<double> columnSizes = new List<double>();
        /// <summary>
        /// Set while the SizeInMM setter runs, so calls back into the setter from Calculate, layout
        /// or the Container return without doing anything.
        /// </summary>
        private bool settingSize;
        /// <summary>
        /// Table size in millimetres; the constructors and row edits write this field directly,
        /// which skips the setter's recalculation and container update.
        /// </summary>
        private SizeF sizeInMM;
        /// <summary>
        /// Set while Calculate runs, so a nested call made while rows are being resized returns at
        /// once.
        /// </summary>
        private bool calculating;

        /// <summary>
        /// Read-only view over the live row list; rows are added or removed only through the
        /// table's own methods.
        /// </summary>
        public ReadOnlyCollection<TableRow> Rows
        {
            get { return rows.AsReadOnly(); }
        }

        /// <summary>
        /// The setter stores a copy of the given list, so later changes to the caller's list do not
        /// reach the table.
        /// </summary>
        public List<double> ColumnSizes
        {
            get => columnSizes;
            set => columnSizes = new List<double>(value);
        }

        public TableStyle TableStyle
        {
            get { return tableStyle; }
            set { tableStyle = value; }
        }

        /// <summary>
        /// Tables may be split across pages; the Get*RowIndex methods choose which rows each part
        /// shows.
        /// </summary>
        public override bool CanBeSplitToMultiplePages
        {
            get { return true; }
        }

        /// <summary>
        /// Counted from the column edge list, not from the cells of any row.
        /// </summary>
        public int ColumnCount
        {
            get { return columnSizes.Count; }
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        /// <summary>
        /// Setting a new size clamps the height to the rows' combined minimum height, recomputes
        /// text fit and cell bounds when the size really changed, and then copies the size to the
        /// Container's bounds and bumps its size version.
        /// </summary>
        public override SizeF SizeInMM
        {
            get { return sizeInMM; }
            set
            {
                // Ignores calls made while an earlier assignment is still being processed.
                if (settingSize)
                {
                    return;
                }

                // Assigning the same size again does nothing, including no container update.
                if (sizeInMM != value)
                {
                    settingSize = true;

                    var oldSize = sizeInMM;
                    sizeInMM = value;
                    // Example: with rows whose minimum heights are 8 mm and 12 mm, setting 50 x 15
                    // mm stores 50 x 20 mm.
                    float minimumHeight = GetMinimumHeightInMM(sizeInMM.Width);
                    sizeInMM.Height = Math.Max(minimumHeight, sizeInMM.Height);

                    // Recalculation only happens when width or height moved by more than 0.0001
                    // mm, so a clamp that restores the old size skips it. Calculate comes first
                    // because it may resize rows, and CalculateCellsLayout must then see the final
                    // row edges.
                    if (Math.Abs(sizeInMM.Width - oldSize.Width) > 0.0001 || Math.Abs(sizeInMM.Height - oldSize.Height) > 0.0001)
                    {
                        Calculate();
                        CalculateCellsLayout();
                    }

                    // Keeps the container's location and replaces only its size; the size version
                    // bump signals that cached rendering of the container is out of date.
                    if (Container != null)
                    {
                        Container.RelativeBoundsInMM = new RectangleF(Container.RelativeBoundsInMM.Location, sizeInMM.ToSize());

                        Container.IncreaseSizeVersion();
                    }

                    // Cleared only on the normal path; an exception above leaves the flag set and
                    // later assignments are then ignored.
                    settingSize = false;
                }
            }
        }

        /// <summary>
        /// Used by LoadFromXml, which fills rows, columns and size itself.
        /// </summary>
        private TableObject()
        {
        }

        /// <summary>
        /// Copy constructor: copies size, style, column edges and each row through TableRow's copy
        /// constructor. The copy refers to the same Container object as the source.
        /// </summary>
        public TableObject(TableObject tableObject)
        {
            Container = tableObject.Container;
            sizeInMM = tableObject.sizeInMM;
            if (tableObject.tableStyle != null)
            {
                tableStyle = new TableStyle(tableObject.tableStyle);
            }

            columnSizes = new List<double>(tableObject.columnSizes);
            rows = new List<TableRow>(tableObject.RowCount);
            for (int i = 0; i < tableObject.RowCount; i++)
            {
                TableRow row = new TableRow(tableObject.rows[i]);
                // AddRow points each copied row back to this new table.
                AddRow(row);
            }
        }

        /// <summary>
        /// Builds a grid of evenly sized columns and rows and lays the cells out for the given
        /// size. The size goes into the field, so no Calculate or container update happens here.
        /// </summary>
        public TableObject(int cols, int rows, SizeF size)
        {
            InitializeCells(cols, rows);
            sizeInMM = size;
            CalculateCellsLayout();
        }

        /// <summary>
        /// Adjusts column edges, row cells and the row list toward the requested counts; returns
        /// without any change when both counts already match.
        /// </summary>
        public void SetSize(int cols, int rows)
        {
            if (ColumnCount == cols && RowCount == rows)
            {
                return;
            }

            if (ColumnCount > cols)
            {
                for (int i = 0; i < ColumnCount - cols; i++)
                {
                    columnSizes.Add(1.0);
                }

                foreach (TableRow row in this.rows)
                {
                    row.RemoveLastCells(ColumnCount - cols);
                }
            }
            else if (ColumnCount < cols)
            {
                int columnsToRemove = cols - ColumnCount;
                columnSizes.RemoveRange(columnSizes.Count - columnsToRemove, columnsToRemove);
                foreach (TableRow row in this.rows)
                {
                    for (int j = 0; j < cols - ColumnCount; j++)
                    {
                        row.AddCell(new TableCell(row));
                    }
                }
            }

            if (RowCount > rows)
            {
                int rowsToRemove = RowCount - rows;
                this.rows.RemoveRange(this.rows.Count - rowsToRemove, rowsToRemove);
            }
            else if (RowCount < rows)
            {
                for (int k = 0; k < rows - RowCount; k++)
                {
                    new TableRow(this);
                }
            }
        }

        /// <summary>
        /// Spreads columns and rows evenly by storing cumulative fractions; each new row is
        /// registered through AddRow.
        /// </summary>
        private void InitializeCells(int cols, int rows)
        {
            columnSizes = new List<double>(cols);
            this.rows = new List<TableRow>(rows);
            // Example: cols = 4 gives column edges 0.25, 0.5, 0.75 and 1.0.
            double columnStep = 1.0 / (double)cols;
            for (int i = 1; i <= cols; i++)
            {
                columnSizes.Add(columnStep * (double)i);
            }

            // Example: rows = 2 gives row bottoms 0.5 and 1.0. With rows = 0 the step is infinite
            // but the loop does not run, leaving no rows.
            double rowStep = 1.0 / (double)rows;
            for (int j = 1; j <= rows; j++)
            {
                TableRow row = new TableRow(this);
                row.RelativeBottom = rowStep * (double)j;
                AddRow(row);
            }
        }

        /// <summary>
        /// Finds the last row whose bottom edge, in pixels at the part's DPI, lies at or above the
        /// bottom of the part's rendered source area, so that row is fully shown. Returns -1 when
        /// even the first row ends below it.
        /// </summary>
        public int GetLastRowIndex(RenderedPart container)
        {
            SizeF sizePx = LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, SizeInMM, container.Dpi);

            RectangleF renderedSourceArea = container.RenderedSourceArea;
            for (int index = rows.Count - 1; index >= 0; index += -1)
            {
                // The pixel bottom is truncated to an int before comparing. Example: table 100 px
                // high, bottoms 0.25, 0.5, 1.0 and a source area from y 30 to 60 gives row 1
                // (bottom 50).
                if ((int)((double)rows[index].RelativeBottom * (double)sizePx.Height) <= renderedSourceArea.Bottom)
                {
                    return index;
                }
            }

            // Callers treat -1 as no complete row in this part: GetIntegralHeightInPx returns 0
            // and Draw's row loops do not run.
            return -1;
        }

        /// <summary>
        /// Finds the first row whose bottom edge lies below the top of the rendered source area, so
        /// part of it is visible. With the example above (area from y 30) that is row 1, since row
        /// 0 ends at 25. Returns 0 when none qualifies.
        /// </summary>
        public int GetFirstRowIndex(RenderedPart container)
        {
            SizeF sizePx = LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, SizeInMM, container.Dpi);

            RectangleF renderedSourceArea = container.RenderedSourceArea;
            for (int i = 0; i < rows.Count; i++)
            {
                if ((int)((double)rows[i].RelativeBottom * (double)sizePx.Height) > renderedSourceArea.Y)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Scans from the right for the last column whose right edge is at or left of the source
        /// area's right edge; when none is, it returns the last column rather than -1.
        /// </summary>
        public int GetLastColumnIndex(RenderedPart container)
        {
            SizeF sizePx = LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, SizeInMM, container.Dpi);

            RectangleF renderedSourceArea = container.RenderedSourceArea;
            for (int index = columnSizes.Count - 1; index >= 0; index += -1)
            {
                if (columnSizes[index] * (double)sizePx.Width <= (double)renderedSourceArea.Right)
                {
                    return index;
                }
            }

            return columnSizes.Count - 1;
        }

        /// <summary>
        /// Returns the first column whose right edge lies right of the source area's left edge, or
        /// 0 when none does.
        /// </summary>
        public int GetFirstColumnIndex(RenderedPart container)
        {
            SizeF sizePx = LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, SizeInMM, container.Dpi);

            RectangleF renderedSourceArea = container.RenderedSourceArea;
            for (int i = 0; i < columnSizes.Count; i++)
            {
                if (columnSizes[i] * (double)sizePx.Width > (double)renderedSourceArea.X)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Height, in pixels, from the top of the first visible row to the bottom of the last fully
        /// contained row. Example: table 40 mm high, bottoms 0.25, 0.5, 1.0, first and last visible
        /// row 1: top is row 0's bottom (10 mm), end is 20 mm, so 10 mm is converted to pixels.
        /// </summary>
        public override float GetIntegralHeightInPx(RenderedPart container)
        {
            int dpi = container.Dpi;
            // The row before the first visible one gives the top edge; when the first visible row
            // is row 0 this is -1 and the top is the table's top.
            int firstRowIndex = GetFirstRowIndex(container) - 1;
            float top = 0f;
            if (firstRowIndex < 0)
            {
                top = 0f;
            }
            else
            {
                top = (float)(rows[firstRowIndex].RelativeBottom * (double)sizeInMM.Height);
            }

            int lastRowIndex = GetLastRowIndex(container);
            // No fully contained row means the part holds no complete row.
            if (lastRowIndex == -1)
            {
                return 0f;
            }

            return LengthUnit.ConvertMMToPixels((float)((double)rows[lastRowIndex].RelativeBottom * (double)sizeInMM.Height) - top, dpi);
        }

        /// <summary>
        /// Top edge, in pixels, of the first visible row of the part, found the same way as in
        /// GetIntegralHeightInPx.
        /// </summary>
        public override float GetIntegralTopInPx(RenderedPart container)
        {
            int dpi = container.Dpi;
            int firstRowIndex = GetFirstRowIndex(container) - 1;
            float top = 0f;
            if (firstRowIndex < 0)
            {
                top = 0f;
            }
            else
            {
                top = (float)(rows[firstRowIndex].RelativeBottom * (double)sizeInMM.Height);
            }

            return LengthUnit.ConvertMMToPixels(top, dpi);
        }

        /// <summary>
        /// Turns the fractional edges and the current size into millimetre bounds for every cell.
        /// It also creates any cell missing from a row and deflates each cell's text bounds by the
        /// style padding. Must run after any change to size, rows or columns before cells are drawn
        /// or measured.
        /// </summary>
        public void CalculateCellsLayout()
        {
            if (rows == null)
            {
                return;
            }

            // Edge lists start with 0 so that row k spans rowEdges[k] to rowEdges[k + 1]. Example:
            // height 40 mm and bottoms 0.25, 1.0 give edges 0, 10, 40, so row 1 is 30 mm high.
            List<float> rowEdges = new List<float>();
            rowEdges.Add(0.0f);
            for (int i = 0; i < RowCount; i++)
            {
                float bottom = (float)((double)rows[i].RelativeBottom * (double)sizeInMM.Height);
                rowEdges.Add(bottom);
            }

            List<float> columnEdges = new List<float>();
            columnEdges.Add(0.0f);
            for (int j = 0; j < ColumnCount; j++)
            {
                float right = (float)(columnSizes[j] * (double)sizeInMM.Width);
                columnEdges.Add(right);
            }

            for (int k = 0; k < RowCount; k++)
            {
                TableRow tableRow = rows[k];
                float top = rowEdges[k];
                float height = rowEdges[k + 1] - rowEdges[k];
                for (int l = 0; l < ColumnCount; l++)
                {
                    // GetCell returns null when a row holds fewer cells than the column count; a
                    // fresh cell fills that slot, so after this loop every row has a cell for each
                    // column.
                    TableCell tableCell = GetCell(l, k);
                    if (tableCell == null)
                    {
                        TableCell newCell = new TableCell(tableRow);
                        tableRow.ReplaceCell(l, newCell);
                        tableCell = newCell;
                    }

                    float width = columnEdges[l + 1] - columnEdges[l];

                    RectangleF cellBounds = new RectangleF(columnEdges[l], top, width, height);
                    tableCell.BoundsInMM = cellBounds;
                    // Padding is stored in the style's unit and converted to millimetres at 96 DPI
                    // before the cell bounds are shrunk on each side; without a style the text
                    // fills the whole cell.
                    if (tableStyle != null)
                    {
                        ObjectPadding padding = tableStyle.Padding;
                        double paddingLeft = tableStyle.Unit.ConvertTo(LengthUnit.Milimeter, padding.Left, 96);
                        double paddingRight = tableStyle.Unit.ConvertTo(LengthUnit.Milimeter, padding.Right, 96);
                        double paddingTop = tableStyle.Unit.ConvertTo(LengthUnit.Milimeter, padding.Top, 96);
                        double paddingBottom = tableStyle.Unit.ConvertTo(LengthUnit.Milimeter, padding.Bottom, 96);
                        tableCell.TextBoundsInMM = DrawingUtils.DeflateRectangle(tableCell.BoundsInMM, (float)paddingTop, (float)paddingRight, (float)paddingBottom, (float)paddingLeft);
                    }
                    else
                    {
                        tableCell.TextBoundsInMM = tableCell.BoundsInMM;
                    }
                }
            }
        }

        /// <summary>
        /// Paints the rows the rendered part covers in layers: table background, dashed grid when
        /// selected, cell backgrounds, cell borders, table border and finally cell text. Each layer
        /// is drawn after the one beneath it so later ones stay visible. Cell pixel bounds are
        /// relative to the table, so offsetX and offsetY move them from source coordinates to the
        /// target area.
        /// </summary>
        public override void Draw(IGraphics g, RenderedPart renderedPart, RectangleF targetBounds, RectangleF sourceBounds, bool isSelected, TextRenderer parentRenderer = null)
        {
            int dpi = renderedPart.Dpi;
            float offsetX = targetBounds.X - sourceBounds.X;
            float offsetY = targetBounds.Y - sourceBounds.Y;
            int firstRowIndex = GetFirstRowIndex(renderedPart);
            int lastRowIndex = GetLastRowIndex(renderedPart);
            // The table background covers the whole target area before any cell is filled.
            if (tableStyle != null && TableStyle.BackgroundColor != Color.Transparent)
            {
                using (SolidBrush brush = new SolidBrush(tableStyle.BackgroundColor))
                {
                    g.FillRectangle(brush, Rectangle.Round(targetBounds));
                }
            }

            // The dashed grid shows cell edges while the table is selected, even where cells have
            // no borders.
            if (isSelected)
            {
                DrawGrid(g, targetBounds, sourceBounds, dpi);
            }

            // Only rows from the first visible to the last fully contained row are drawn; when
            // GetLastRowIndex returns -1 none are.
            for (int i = firstRowIndex; i <= lastRowIndex; i++)
            {
                TableRow tableRow = rows[i];
                for (int j = 0; j < ColumnCount; j++)
                {
                    TableCell tableCell = tableRow.Cells[j];
                    RectangleF fillBounds = DrawingUtils.OffsetRectangle(tableCell.GetBoundsInPx(dpi), offsetX, offsetY);
                    CellStyle cellStyle = GetCellStyle(tableCell, j, i);
                    // Each fill rectangle is moved half a pixel up and left and made half a pixel
                    // wider than the cell.
                    fillBounds.Offset(-0.5f, -0.5f);
                    fillBounds.Width += 0.5f;
                    g.FillRectangle(new SolidBrush(cellStyle.BackgroundColor), fillBounds);
                }
            }

            // Borders come in a second pass so a neighbouring cell's fill cannot paint over them;
            // cells whose style has no Borders draw none.
            for (int k = firstRowIndex; k <= lastRowIndex; k++)
            {
                TableRow borderRow = rows[k];
                for (int l = 0; l < ColumnCount; l++)
                {
                    TableCell cell = borderRow.Cells[l];
                    Rectangle cellBounds = Rectangle.Round(DrawingUtils.OffsetRectangle(cell.GetBoundsInPx(dpi), offsetX, offsetY));
                    CellStyle borderStyle = GetCellStyle(cell, l, k);
                    borderStyle.Borders?.DrawBorders(g, cellBounds);
                }
            }

            // With no table style a black rectangle outlines the target area; with a style the
            // outline is drawn only when it defines Borders.
            if (tableStyle == null)
            {
                g.DrawRectangle(Pens.Black, Rectangle.Round(targetBounds));
            }
            else if (tableStyle.Borders != null && tableStyle.Borders != null)
            {
                tableStyle.Borders.DrawBorders(g, targetBounds);
            }

            // Text is drawn last, so it sits above fills and borders. Cells with null text are
            // skipped.
            for (int m = firstRowIndex; m <= lastRowIndex; m++)
            {
                TableRow textRow = rows[m];
                for (int n = 0; n < ColumnCount; n++)
                {
                    TableCell textCell = textRow.Cells[n];
                    if (textCell.Text != null)
                    {
                        RectangleF textBoundsInPx = textCell.GetTextBoundsInPx(dpi);
                        // Each cell gets its own renderer at the part's DPI, positioned at the
                        // cell's text bounds plus the draw offset and limited to their size;
                        // Calculate must run before Draw so the text is laid out.
                        TextRenderer textRenderer = new TextRenderer(dpi, dpi);
                        textRenderer.RenderForPrint = parentRenderer?.RenderForPrint ?? false;
                        textRenderer.Text = textCell.Text;
                        textRenderer.Offset = new Point((int)(offsetX + textBoundsInPx.X), (int)(offsetY + textBoundsInPx.Y));
                        textRenderer.DrawBounds = new Rectangle(0, 0, (int)textBoundsInPx.Width, (int)textBoundsInPx.Height);
                        textRenderer.Calculate();
                        textRenderer.Draw(g, Rectangle.Round(new Rectangle(textRenderer.Offset.X, textRenderer.Offset.Y, (int)textBoundsInPx.Width, (int)textBoundsInPx.Height)), true);
                    }
                }
            }
        }

        /// <summary>
        /// Shared gray 1-width pen with dashes of 4 drawn and 4 skipped, used for the selection
        /// grid.
        /// </summary>
        private static readonly Pen invisibleBordersPen = new Pen(Color.Gray, 1)
        {
            DashStyle = DashStyle.Custom,
            DashPattern = new[] { 4f, 4f }
        };

        /// <summary>
        /// Outlines one cell with the dashed gray pen.
        /// </summary>
        private void DrawInvisibleBorders(IGraphics g, Rectangle cellBounds)
        {
            g.DrawRectangle(invisibleBordersPen, cellBounds);
        }

        /// <summary>
        /// Measures each cell's text at 96 DPI in the space left after padding and asks the row to
        /// grow when the text needs more height than the row has. Rows only grow here; they never
        /// shrink.
        /// </summary>
        public override void Calculate()
        {
            // Guards against nested calls while rows are being resized below.
            if (calculating) return;
            calculating = true;

            try
            {
                base.Calculate();
                // Without a style, padding is a default ObjectPadding measured in millimetres.
                ObjectPadding padding = new ObjectPadding();
                LengthUnit unit = LengthUnit.Milimeter;
                if (tableStyle != null)
                {
                    padding = tableStyle.Padding;
                    unit = tableStyle.Unit;
                }

                double paddingLeft = unit.ConvertTo(LengthUnit.Milimeter, padding.Left, 96);
                double paddingRight = unit.ConvertTo(LengthUnit.Milimeter, padding.Right, 96);
                double paddingTop = unit.ConvertTo(LengthUnit.Milimeter, padding.Top, 96);
                double paddingBottom = unit.ConvertTo(LengthUnit.Milimeter, padding.Bottom, 96);
                for (int i = 0; i < RowCount; i++)
                {
                    TableRow tableRow = rows[i];
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        TableCell tableCell = tableRow.Cells[j];
                        if (tableCell.Text != null)
                        {
                            RectangleF boundsInMM = tableCell.BoundsInMM;
                            TextRenderer textRenderer = new TextRenderer(96, 96f);
                            textRenderer.Text = tableCell.Text;
                            // The width and height given to the renderer are the cell bounds minus
                            // padding, converted to whole pixels at 96 DPI.
                            int width = (int)LengthUnit.ConvertMMToPixels(boundsInMM.Width - paddingLeft - paddingRight, 96);
                            int height = (int)LengthUnit.ConvertMMToPixels(boundsInMM.Height - paddingTop - paddingBottom, 96);
                            textRenderer.DrawBounds = new Rectangle(0, 0, width, height);
                            textRenderer.Calculate();
                            // Required height is the measured text height in millimetres plus top
                            // and bottom padding. Example: 30 px of text at 96 DPI is about 7.94
                            // mm; with 1 mm padding on each side the row must be at least 9.94 mm
                            // high.
                            double requiredHeight = LengthUnit.Pixel.ConvertTo(LengthUnit.Milimeter, textRenderer.TextBounds.Height, 96) + paddingTop + paddingBottom;
                            if (requiredHeight > tableRow.GetHeightInMM())
                            {
                                tableCell.Row.Resize((float)requiredHeight);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Cleared in finally so an exception during measuring does not block later calls.
                calculating = false;
            }
        }

        /// <summary>
        /// Sums the minimum height each row reports; with no rows the result is 0.
        /// </summary>
        private float GetMinimumHeightInMM(float width)
        {
            float height = 0f;
            for (int i = 0; i < RowCount; i++)
            {
                TableRow tableRow = rows[i];
                height += tableRow.GetMinimumHeightInMM();
            }

            return height;
        }

        /// <summary>
        /// Draws dashed lines at each row bottom and column right edge that fall strictly inside
        /// the target area, so the table's outer edges get no grid line. Positions are shifted from
        /// source to target coordinates.
        /// </summary>
        private void DrawGrid(IGraphics g, RectangleF targetBounds, RectangleF sourceBounds, int dpi)
        {
            SizeF sizePx = LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, sizeInMM, dpi);
            for (int i = 0; i < rows.Count; i++)
            {
                double y = (double)rows[i].RelativeBottom * (double)sizePx.Height + (double)targetBounds.Y - (double)sourceBounds.Y;
                if (y > (double)targetBounds.Y && y < (double)targetBounds.Bottom)
                {
                    g.DrawLine(invisibleBordersPen, targetBounds.X, (float)y, targetBounds.Right, (float)y);
                }
                else if (y > (double)targetBounds.Bottom)
                {
                    break;
                }
            }

            for (int j = 0; j < columnSizes.Count; j++)
            {
                double x = columnSizes[j] * (double)sizePx.Width + (double)targetBounds.X - (double)sourceBounds.X;
                if (x > (double)targetBounds.X && x < (double)targetBounds.Right)
                {
                    g.DrawLine(invisibleBordersPen, (float)x, targetBounds.Y, (float)x, targetBounds.Bottom);
                }
                else if (x > (double)targetBounds.Right)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Writes a table element with the millimetre size, the optional style, row and column edge
        /// fractions, and then one row element per row containing its cells. LoadFromXml reads back
        /// this layout.
        /// </summary>
        public override void SaveToXml(XmlTextWriter writer)
        {
            writer.WriteStartElement("table");
            writer.WriteAttributeString("sz", XmlUtils.SizeToString(sizeInMM));
            if (tableStyle != null)
            {
                tableStyle.Save(writer);
            }

            writer.WriteStartElement("row-definitions");
            foreach (TableRow row in rows)
            {
                writer.WriteStartElement("row");
                // Edge fractions are written in the invariant culture so the decimal separator
                // does not depend on the machine's locale.
                writer.WriteAttributeString("sz", row.RelativeBottom.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteStartElement("column-definitions");
            foreach (double columnSize in columnSizes)
            {
                writer.WriteStartElement("column");
                writer.WriteAttributeString("sz", columnSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            // Each row writes exactly ColumnCount cells, in column order.
            foreach (TableRow row in rows)
            {
                writer.WriteStartElement("row");
                for (int i = 0; i < ColumnCount; i++)
                {
                    row.Cells[i].SaveToXml(writer);
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Rebuilds a table from the layout written by SaveToXml; returns null for a null element.
        /// Size and edge values come from a sz attribute, or, when a size attribute is present,
        /// from that value converted from pixels to millimetres at 96 DPI. Ends with
        /// CalculateCellsLayout so every cell has bounds.
        /// </summary>
        public static TableObject LoadFromXml(XElement xElement)
        {
            if (xElement == null)
            {
                return null;
            }

            TableObject tableObject = new TableObject();
            XAttribute sizeAttribute = xElement.Attribute("size");
            XAttribute szAttribute = xElement.Attribute("sz");
            // The size is assigned through the SizeInMM setter while the table still has no rows,
            // so the minimum height is 0 and the given size stands.
            if (sizeAttribute != null)
            {
                tableObject.SizeInMM = LengthUnit.Pixel.ConvertTo(LengthUnit.Milimeter, XmlUtils.SizeFromString(XmlUtils.GetValue(sizeAttribute)), 96);
            }
            else if (szAttribute != null)
            {
                tableObject.SizeInMM = XmlUtils.SizeFromString(XmlUtils.GetValue(szAttribute));
            }

            tableObject.tableStyle = TableStyle.FromXElement(xElement.Element("style"));
            XElement rowDefinitions = xElement.Element("row-definitions");
            if (rowDefinitions != null)
            {
                foreach (XElement rowDefinition in rowDefinitions.Elements("row"))
                {
                    // A missing or unparsable value falls back to 0.
                    string sizeValue = XmlUtils.GetValue(rowDefinition.Attribute("size"));
                    string szValue = XmlUtils.GetValue(rowDefinition.Attribute("sz"));
                    double relativeBottom;
                    if (sizeValue != null)
                    {
                        relativeBottom = LengthUnit.Pixel.ConvertTo(LengthUnit.Milimeter, Parsers.ParseDoubleInvariant(sizeValue, 0d), 96);
                    }
                    else
                    {
                        relativeBottom = Parsers.ParseDoubleInvariant(szValue, 0d);
                    }

                    // AddRow sets each row's back reference to the new table.
                    TableRow tableRow = new TableRow(tableObject);
                    tableRow.RelativeBottom = relativeBottom;
                    tableObject.AddRow(tableRow);
                }
            }

            XElement columnDefinitions = xElement.Element("column-definitions");
            if (columnDefinitions != null)
            {
                foreach (XElement columnDefinition in columnDefinitions.Elements("column"))
                {
                    string sizeValue = XmlUtils.GetValue(columnDefinition.Attribute("size"));
                    string szValue = XmlUtils.GetValue(columnDefinition.Attribute("sz"));
                    double columnSize;
                    if (sizeValue != null)
                    {
                        columnSize = LengthUnit.Pixel.ConvertTo(LengthUnit.Milimeter, Parsers.ParseDoubleInvariant(sizeValue, 0d), 96);
                    }
                    else
                    {
                        columnSize = Parsers.ParseDoubleInvariant(szValue, 0d);
                    }
                    tableObject.columnSizes.Add(columnSize);
                }
            }
            tableObject.SetSize(tableObject.columnSizes.Count, tableObject.rows.Count);
            int rowIndex = 0;
            // Cells are placed by position: the n-th row element fills the n-th defined row and
            // its child elements fill columns from 0 upward.
            foreach (XElement rowElement in xElement.Elements("row"))
            {
                TableRow row = tableObject.rows[rowIndex];
                IEnumerable<XElement> cellElements = rowElement.Elements();
                int columnIndex = 0;
                foreach (XElement cellElement in cellElements)
                {
                    TableCell cell = TableCell.FromXElement(row, cellElement);
                    tableObject.SetCell(columnIndex, rowIndex, cell);
                    columnIndex++;
                }

                rowIndex++;
            }

            // Also creates any cell that the XML left out.
            tableObject.CalculateCellsLayout();
            return tableObject;
        }

        /// <summary>
        /// Returns the edit action for the cell under a point, or null when the point is over no
        /// cell.
        /// </summary>
        public override EditAction GetEditActionAt(RenderedTextCache rendering, RenderedPart renderedPart, PointF location)
        {
            CellSelection result = SelectCell(rendering, renderedPart, location);
            if (result != null)
            {
                return GetEditActionForCell(rendering, result.ColumnIndex, result.RowIndex);
            }

            return null;
        }

        /// <summary>
        /// Maps a pixel point to a cell by checking the given part, or every rendered part of this
        /// table when none is given. The point is shifted by the part's position and source area
        /// and divided by the table's pixel size to get fractions. Returns a selection for the
        /// first part containing the point, or null.
        /// </summary>
        private CellSelection SelectCell(RenderedTextCache rendering, RenderedPart renderedPart, PointF location)
        {
            List<RenderedPart> parts;
            // Searching all parts lets a point on any page of a split table hit the correct cell.
            if (renderedPart == null)
            {
                parts = rendering.GetPartsOfObject(this);
            }
            else
            {
                parts = new List<RenderedPart>
                {
                    renderedPart
                };
            }

            SizeF sizePx = LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, sizeInMM, rendering.Dpi);
            foreach (RenderedPart part in parts)
            {
                if (!part.BoundsPx.Contains(location))
                {
                    continue;
                }

                // Example: part at x 100 showing source from x 0, point at x 150, table 200 px
                // wide gives relativeX 0.25.
                float x = part.RenderedSourceArea.X;
                float y = part.RenderedSourceArea.Y;
                float relativeX = (location.X - part.BoundsPx.X + x) / sizePx.Width;
                float relativeY = (location.Y - part.BoundsPx.Y + y) / sizePx.Height;
                int rowIndex = -1;
                // The row is the first whose bottom lies below the point; a point on a boundary
                // belongs to the next row.
                for (int i = 0; i < rows.Count; i++)
                {
                    if (relativeY < rows[i].RelativeBottom)
                    {
                        rowIndex = i;
                        break;
                    }
                }

                // Points past the table's end are clamped to the last row; the same is done for
                // columns below.
                if (rowIndex == -1 && relativeY > 1f)
                {
                    rowIndex = rows.Count - 1;
                }

                int columnIndex = -1;
                for (int i = 0; i < columnSizes.Count; i++)
                {
                    if (relativeX < columnSizes[i])
                    {
                        columnIndex = i;
                        break;
                    }
                }

                if (columnIndex == -1 && relativeX > 1f)
                {
                    columnIndex = columnSizes.Count - 1;
                }

                // A part that contains the point but resolves to no row or column is skipped and
                // the next part is tried.
                if (rowIndex != -1 && columnIndex != -1)
                {
                    TableCell cell = GetCell(columnIndex, rowIndex);
                    return new CellSelection(cell, columnIndex, rowIndex);
                }
            }

            return null;
        }

        /// <summary>
        /// Only table selections produce an action; other selection types give null.
        /// </summary>
        public override EditAction GetEditAction(RenderedTextCache rendering, NestedSelection selection)
        {
            if (selection is TableSelection tableSelection)
            {
                return GetEditActionForCell(rendering, tableSelection.ColumnIndex, tableSelection.RowIndex);
            }

            return null;
        }

        /// <summary>
        /// Builds an edit action over the text area of one cell. Returns null for indexes out of
        /// range or when no rendered part shows that cell.
        /// </summary>
        public EditAction GetEditActionForCell(RenderedTextCache rendering, int col, int row)
        {
            if (col < 0 || row < 0 || col >= ColumnCount || row >= RowCount)
            {
                return null;
            }

            TableCell cell = GetCell(col, row);
            RectangleF textBoundsInPx = cell.GetTextBoundsInPx(rendering.Dpi);
            Rectangle actionBounds = Rectangle.Round(textBoundsInPx);
            // Text bounds are relative to the table, so the first part whose source area overlaps
            // them is the one that shows the cell; its position turns them into page coordinates.
            RenderedPart renderedPart = rendering.GetPartsOfObject(this).Where((RenderedPart x) => x.RenderedSourceArea.IntersectsWith(actionBounds)).FirstOrDefault();
            if (renderedPart != null)
            {
                actionBounds.X += (int)renderedPart.X;
                actionBounds.Y += (int)renderedPart.Y;
                FormattedText textOrDefaultIfEmpty = cell.GetTextOrDefaultIfEmpty();
                var typedCell = cell;
                // A cell without text receives the default text object so the editor has text to
                // edit in place.
                if (typedCell.Text == null)
                {
                    typedCell.Text = textOrDefaultIfEmpty;
                }

                return new EditAction(cell, rendering, textOrDefaultIfEmpty, actionBounds)
                {
                    BackgroundColor = GetCellStyle(cell, col, row).BackgroundColor,
                    NestedSelection = new TableSelection(col, row)
                };
            }

            return null;
        }

        /// <summary>
        /// Chooses a cell's style: its own style if set, otherwise header for row 0, footer for the
        /// last row, first-column style, then row banding. A default style with width-1 black
        /// borders is used when none of these applies.
        /// </summary>
        public CellStyle GetCellStyle(TableCell cell, int colIndex, int rowIndex)
        {
            CellStyle cellStyle = cell.Style;
            if (cellStyle == null && tableStyle != null)
            {
                if (rowIndex == 0)
                {
                    cellStyle = tableStyle.HeaderStyle;
                }

                // Checked after the header, so a one-row table uses the footer style, even when
                // the footer style is null.
                if (rowIndex == RowCount - 1)
                {
                    cellStyle = tableStyle.FooterStyle;
                }

                // The first-column style applies only when no header or footer style was chosen.
                if (cellStyle == null && colIndex == 0)
                {
                    cellStyle = tableStyle.FirstColumnStyle;
                }

                if (cellStyle == null)
                {
                    // Rows with even index (0, 2, ...) use EvenRowStyle when it is set; other
                    // rows, and even rows when it is not set, use OddRowStyle.
                    if (rowIndex % 2 != 1 && tableStyle.EvenRowStyle != null)
                    {
                        cellStyle = tableStyle.EvenRowStyle;
                    }
                    else
                    {
                        cellStyle = tableStyle.OddRowStyle;
                    }
                }
            }

            CellStyle result = cellStyle;
            // A new default style is created on each call.
            if (cellStyle == null)
            {
                result = new CellStyle();
                result.Borders = new BordersDefinition(new BorderDefinition(1f, Color.Black));
            }

            return result;
        }

        /// <summary>
        /// Returns null when the row index is past the last row or the row holds too few cells;
        /// CalculateCellsLayout relies on this to find cells it must create.
        /// </summary>
        public TableCell GetCell(int columnIndex, int rowIndex)
        {
            if (rowIndex >= rows.Count || columnIndex >= rows[rowIndex].Cells.Count)
            {
                return null;
            }

            return rows[rowIndex].Cells[columnIndex];
        }

        /// <summary>
        /// The replacement goes through the row, which owns its cell list.
        /// </summary>
        public void SetCell(int columnIndex, int rowIndex, TableCell cell)
        {
            rows[rowIndex].ReplaceCell(columnIndex, cell);
        }

        /// <summary>
        /// Replaces the row object at an index without changing its Table reference or the edge
        /// fractions.
        /// </summary>
        public void SetRow(int rowIndex, TableRow row)
        {
            rows[rowIndex] = row;
        }

        /// <summary>
        /// Collects the cell of one column from each row, top to bottom.
        /// </summary>
        public TableCell[] GetColumn(int columnIndex)
        {
            TableCell[] column = new TableCell[RowCount];
            for (int i = 0; i < RowCount; i++)
            {
                column[i] = rows[i].Cells[columnIndex];
            }

            return column;
        }

        /// <summary>
        /// The array must hold at least one cell per row.
        /// </summary>
        public void SetColumn(int columnIndex, TableCell[] column)
        {
            for (int i = 0; i < RowCount; i++)
            {
                rows[i].ReplaceCell(columnIndex, column[i]);
            }
        }

        /// <summary>
        /// Appends a row with the same height as the current last row.
        /// </summary>
        public void AddNewRow()
        {
            InsertNewRow(rows.Count);
        }

        /// <summary>
        /// Inserts a row copying the height of the row above it, or of the first row when inserting
        /// at the top. The table grows by that height and every row's fraction is recomputed, so
        /// existing rows keep their millimetre heights.
        /// </summary>
        public void InsertNewRow(int index)
        {
            List<float> heights = new List<float>();
            foreach (TableRow row in rows)
            {
                heights.Add(row.GetHeightInMM());
            }

            float newHeight = 0f;
            if (index > 0)
            {
                newHeight = heights[index - 1];
            }
            else
            {
                newHeight = heights[index];
            }

            // Example: heights 10 and 20 mm, insert at 1: heights become 10, 10, 20, total 40,
            // bottoms 0.25, 0.5, 1.0.
            rows.Insert(index, new TableRow(this));
            heights.Insert(index, newHeight);
            float totalHeight = heights.Sum();
            float bottom = 0f;
            for (int i = 0; i < rows.Count; i++)
            {
                bottom += heights[i];
                rows[i].RelativeBottom = bottom / totalHeight;
            }

            // The new height is written to the field and then pushed to the Container, whose size
            // version is bumped before cells are laid out again.
            sizeInMM.Height = totalHeight;
            Container.SizeInMM = sizeInMM;
            Container.IncreaseSizeVersion();
            CalculateCellsLayout();
        }

        /// <summary>
        /// Adds a cell to every row and a new last column, shrinking the existing edges to make
        /// room.
        /// </summary>
        public void AddNewColumn()
        {
            foreach (TableRow row in rows)
            {
                row.AddCell(new TableCell(row));
            }

            // Example with 3 equal columns (1/3, 2/3, 1): scale is 1 + 1/3, so the edges become
            // 0.25, 0.5, 0.75 and the appended 1.0 gives four equal columns.
            double scale = 1.0 + (columnSizes[^1] - (columnSizes.Count > 2 ? columnSizes[^2] : 0.0));
            for (int i = 0; i < columnSizes.Count; i++)
            {
                columnSizes[i] /= scale;
            }

            columnSizes.Add(1.0);
            CalculateCellsLayout();
        }

        /// <summary>
        /// Inserts a new cell at the index in every row, then rescales the edges and appends a 1.0
        /// edge exactly as AddNewColumn does.
        /// </summary>
        public void InsertNewColumn(int index)
        {
            foreach (TableRow row in rows)
            {
                row.InsertCell(index, new TableCell(row));
            }

            double scale = 1.0 + (columnSizes[^1] - (columnSizes.Count > 2 ? columnSizes[^2] : 0.0));
            for (int i = 0; i < columnSizes.Count; i++)
            {
                columnSizes[i] /= scale;
            }

            columnSizes.Add(1.0);
            CalculateCellsLayout();
        }

        /// <summary>
        /// A cell not in this table gives -1, which RemoveRow ignores.
        /// </summary>
        public void RemoveRowOfCell(TableCell cell)
        {
            int rowOfCell = GetRowOfCell(cell);
            RemoveRow(rowOfCell);
        }

        /// <summary>
        /// Removes a row and rescales the others so they keep their millimetre heights while the
        /// table shrinks by the removed height. Out-of-range indexes are ignored.
        /// </summary>
        public void RemoveRow(int index)
        {
            if (index < 0 || index >= RowCount)
            {
                return;
            }

            // Example: heights 10, 20, 30 mm, remove row 1: 10 and 30 remain, total 40, bottoms
            // 0.25 and 1.0.
            List<float> heights = new List<float>();
            foreach (TableRow row in rows)
            {
                heights.Add(row.GetHeightInMM());
            }

            rows.RemoveAt(index);
            heights.RemoveAt(index);
            float totalHeight = heights.Sum();
            float bottom = 0f;
            for (int i = 0; i < rows.Count; i++)
            {
                bottom += heights[i];
                rows[i].RelativeBottom = bottom / totalHeight;
            }

            sizeInMM.Height = totalHeight;
            Container.SizeInMM = sizeInMM;
            Container.IncreaseSizeVersion();
            CalculateCellsLayout();
        }

        public void RemoveColumn(int index)
        {
            if (index < 0 || index >= ColumnCount)
            {
                return;
            }

            foreach (TableRow row in rows)
            {
                row.RemoveCell(index);
            }

            // remaining is the fraction of width that the other columns share; each later edge is
            // moved left by the removed width and divided by it.
            double remaining = 1.0 - ((index > 0) ? (columnSizes[index] - columnSizes[index - 1]) : columnSizes[index]);
            double previous = 0.0;
            double removedWidth = 0.0;
            // Example: edges 0.25, 0.5, 1.0, remove 1: remaining 0.75; edge 0 becomes 0.333, edge
            // 2 becomes (1.0 - 0.25) / 0.75 = 1.0, and the removed edge is then dropped. previous
            // keeps each original edge because it is read before the entry is changed.
            for (int i = 0; i < columnSizes.Count; i++)
            {
                if (index == i)
                {
                    removedWidth = columnSizes[i] - previous;
                    previous = columnSizes[i];
                    continue;
                }

                previous = columnSizes[i];
                columnSizes[i] = (columnSizes[i] - removedWidth) / remaining;
            }

            columnSizes.RemoveAt(index);
            CalculateCellsLayout();
        }

        /// <summary>
        /// Returns -1 when the cell's row is not in this table.
        /// </summary>
        public int GetRowOfCell(TableCell cell)
        {
            return rows.IndexOf(cell.Row);
        }

        /// <summary>
        /// Position of the cell in its own row, or -1.
        /// </summary>
        public int GetColumnOfCell(TableCell cell)
        {
            return cell.Row.Cells.IndexOf(cell);
        }

        /// <summary>
        /// A cell not in its row gives -1, which RemoveColumn ignores.
        /// </summary>
        public void RemoveColumnOfCell(TableCell cell)
        {
            int columnOfCell = GetColumnOfCell(cell);
            RemoveColumn(columnOfCell);
        }

        /// <summary>
        /// Copies through the copy constructor and gives the copy a column edge list of its own.
        /// </summary>
        public override InlineObject DeepCopy()
        {
            return new TableObject(this)
            {
                columnSizes = new List<double>(columnSizes)
            };
        }

        /// <summary>
        /// Sets the row's back reference before appending it, so the row can reach its table.
        /// </summary>
        private void AddRow(TableRow row)
        {
            row.Table = this;
            rows.Add(row);
        }

        /// <summary>
        /// Stacks tables vertically into one. Column count is the largest among the inputs, height
        /// is the sum of heights and width the largest width. Each input's rows are copied with
        /// their bottoms rescaled to the joined height. Column edges come from the first table.
        /// </summary>
        public static TableObject JoinTables(List<TableObject> tables)
        {
            int columnCount = 0;
            SizeF size = default(SizeF);
            foreach (TableObject table in tables)
            {
                columnCount = Math.Max(columnCount, table.ColumnCount);
                size.Height += table.sizeInMM.Height;
                size.Width = Math.Max(table.sizeInMM.Width, size.Width);
            }

            // Starts with evenly spaced columns and no rows; rows are added below.
            TableObject tableObject = new TableObject(columnCount, 0, size);
            float offset = 0f;
            foreach (TableObject table in tables)
            {
                for (int i = 0; i < table.rows.Count; i++)
                {
                    TableRow tableRow = new TableRow(table.rows[i]);
                    // Example: tables 20 mm and 30 mm high: a first-table row ending at 0.5 ends
                    // at (0 + 10) / 50 = 0.2, and the second table's last row ends at (20 + 30) /
                    // 50 = 1.0.
                    tableRow.RelativeBottom = (offset + tableRow.RelativeBottom * table.sizeInMM.Height) / size.Height;
                    tableObject.AddRow(tableRow);
                }

                offset += table.sizeInMM.Height;
            }

            // Every edge but the first table's last is copied; the joined table's last edge stays
            // 1.0 from the even split.
            List<double> columnSizes = tables.First().columnSizes;
            for (int j = 0; j < columnSizes.Count - 1; j++)
            {
                tableObject.columnSizes[j] = columnSizes[j];
            }

            tableObject.sizeInMM = size;
            tableObject.CalculateCellsLayout();
            return tableObject;
        }

        /// <summary>
        /// Right edge of a column in pixels from the table's left side at the given DPI.
        /// </summary>
        public float GetColumnRight(int columnIndex, int dpi)
        {
            float widthPx = LengthUnit.ConvertMMToPixels(sizeInMM.Width, dpi);
            return (float)(columnSizes[columnIndex] * (double)widthPx);
        }

        /// <summary>
        /// Bottom edge of a row in pixels from the table's top at the given DPI.
        /// </summary>
        public float GetRowBottom(int rowIndex, int dpi)
        {
            float heightPx = LengthUnit.ConvertMMToPixels(sizeInMM.Height, dpi);
            return (float)((double)rows[rowIndex].RelativeBottom * (double)heightPx);
        }

        /// <summary>
        /// Besides the base invalidation, bumps the size version of every paragraph in every cell
        /// and invalidates inline objects inside them, so nested tables are invalidated
        /// recursively.
        /// </summary>
        public override void Invalidate()
        {
            base.Invalidate();
            foreach (TableRow row in rows)
            {
                foreach (TableCell cell in row.Cells)
                {
                    if (cell == null || cell.Text == null || cell.Text.Paragraphs == null)
                    {
                        continue;
                    }

                    foreach (FormattedParagraph paragraph in cell.Text.Paragraphs)
                    {
                        paragraph.IncreaseSizeVersion();
                        foreach (TextPart part in paragraph.Parts)
                        {
                            part.InlineObject?.Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns (column, row) of a cell, or (-1, -1) when its row is not in this table or the
        /// cell is not in its row.
        /// </summary>
        public Point GetCoordinatesOfCell(TableCell tableCell)
        {
            int row = rows.IndexOf(tableCell.Row);
            int col = tableCell.Row.Cells.IndexOf(tableCell);
            if (row == -1 || col == -1)
            {
                return new Point(-1, -1);
            }

            return new Point(col, row);
        }

        /// <summary>
        /// Example: a table with 3 columns and 2 rows gives "[TABLE 3x2] ".
        /// </summary>
        public override string ToString()
        {
            return "[TABLE " + ColumnCount + "x" + RowCount + "] ";
        }

        /// <summary>
        /// Inserts an existing row as given and points it to this table; edge fractions are not
        /// recomputed here.
        /// </summary>
        public void InsertRow(int index, TableRow row)
        {
            rows.Insert(index, row);
            row.Table = this;
        }

        /// <summary>
        /// Inserts given cells as a new column, moving each cell to the row it lands in; rows
        /// beyond the array's length get no cell. The edges are rescaled as in AddNewColumn and a
        /// 1.0 edge is inserted at the index.
        /// </summary>
        public void InsertColumn(int index, TableCell[] cells)
        {
            for (int i = 0; i < Math.Min(cells.Length, rows.Count); i++)
            {
                TableRow tableRow = rows[i];
                TableCell tableCell = cells[i];
                tableCell.Row = tableRow;
                tableRow.InsertCell(index, tableCell);
            }

            double scale = 1.0 + (columnSizes[^1] - (columnSizes.Count > 2 ? columnSizes[^2] : 0.0));
            for (int j = 0; j < columnSizes.Count; j++)
            {
                columnSizes[j] /= scale;
            }

            columnSizes.Insert(index, 1.0);
            CalculateCellsLayout();
        }

        /// <summary>
        /// Returns the cell selection under a point, or null.
        /// </summary>
        public override IObjectPartSelection GetObjectPartAt(RenderedTextCache rendering, RenderedPart renderedPart, Point location)
        {
            return SelectCell(rendering, renderedPart, location);
        }

        /// <summary>
        /// Extends a drag that began on a cell into the rectangle of cells between it and the cell
        /// under toLocation, searched across all rendered parts. Example: from (1, 0) to (2, 3)
        /// selects columns 1 to 2 of rows 0 to 3, eight cells.
        /// </summary>
        public override List<IObjectPartSelection> GetObjectParts(RenderedTextCache rendering, IObjectPartSelection fromObjectPart, Point toLocation, List<IObjectPartSelection> currentSelectedParts)
        {
            if (!(fromObjectPart is CellSelection fromCell))
            {
                return new List<IObjectPartSelection>();
            }

            CellSelection toCell = SelectCell(rendering, null, toLocation);
            if (toCell == null)
            {
                return new List<IObjectPartSelection>();
            }

            int firstRow = Math.Min(fromCell.RowIndex, toCell.RowIndex);
            int firstColumn = Math.Min(fromCell.ColumnIndex, toCell.ColumnIndex);
            int lastRow = Math.Max(fromCell.RowIndex, toCell.RowIndex);
            int lastColumn = Math.Max(fromCell.ColumnIndex, toCell.ColumnIndex);
            List<IObjectPartSelection> selection = new List<IObjectPartSelection>();
            for (int i = firstRow; i <= lastRow; i++)
            {
                for (int j = firstColumn; j <= lastColumn; j++)
                {
                    selection.Add(new CellSelection(GetCell(j, i), j, i));
                }
            }

            // With nothing selected yet, a drag that stays inside one cell selects no cells.
            if (currentSelectedParts.Count == 0 && selection.Count <= 1)
            {
                return new List<IObjectPartSelection>();
            }

            return selection;
        }
    }
}
