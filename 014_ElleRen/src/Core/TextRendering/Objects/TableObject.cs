/*
 * Renders and edits a grid that sits as an inline object inside formatted text. Geometry is stored
 * as cumulative fractions: each columnSizes entry is a column's right edge, and each row's
 * RelativeBottom is its bottom edge, both from 0 to 1 of the table size. CalculateCellsLayout
 * turns these fractions into pixel cell bounds, and it must run after any change to them or to
 * size. Structural edits rewrite the fractions and then redo the layout, and row edits also resize
 * the Container. Cell styles are resolved through GetCellStyle, and the table round-trips through
 * SaveToXml and LoadFromXml.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using RenneTo;

using ElleRen.Core.ProjectXml;
using ElleRen.Core.Utils;

namespace ElleRen.Core.TextRendering.Objects
{
	[Serializable]
	public class TableObject : InlineObject
	{
		/// <summary>
		/// Shared dashed pen (4 units on, 4 off) used by every table for the selection grid.
		/// </summary>
		private static readonly Pen invisibleBordersPen = new Pen(Color.Gray, 1) { DashStyle = DashStyle.Custom, DashPattern = new float[] { 4, 4 } };

		private List<TableRow> rows = new List<TableRow>();
		/// <summary>
		/// Holds cumulative right edges as fractions of the width, not widths. Three equal columns
		/// hold 1/3, 2/3 and 1.
		/// </summary>
		private List<Double> columnSizes = new List<Double>();
		private TableStyle tableStyle;

		public ReadOnlyCollection<TableRow> Rows
		{
			// Read-only wrapper over the live list, so it reflects later changes.
			get { return rows.AsReadOnly(); }
		}

		public List<Double> ColumnSizes
		{
			get { return columnSizes; }
			// The setter copies the incoming list, while the getter hands out the live list that
			// layout reads.
			set { columnSizes = new List<Double>(value); }
		}

		public TableStyle TableStyle
		{
			get { return tableStyle; }
			set { tableStyle = value; }
		}

		public Int32 ColumnCount
		{
			get { return columnSizes.Count; }
		}

		public Int32 RowCount
		{
			get { return rows.Count; }
		}

		/// <summary>
		/// While true, any nested assignment to Size is ignored, so calls made during an update
		/// cannot restart it.
		/// </summary>
		private Boolean settingSize = false;
		SizeF size;
		public override SizeF Size
		{
			get
			{
				return size;
			}
			set
			{
				if (settingSize)
				{
					return;
				}

				if (size != value)
				{
					settingSize = true;

					SizeF originalSize = size;

					size = value;

					// Clamps the height to the sum of the rows' minimum heights. A requested
					// height of 10 with rows needing 12 and 8 becomes 20.
					Single minHeight = GetMinimumHeight(size.Width);
					size.Height = Math.Max(minHeight, size.Height);

					// Cells are recalculated only when the clamped size differs by more than
					// 0.0001 in either dimension. The Container is updated whenever the value
					// changed at all.
					if (Math.Abs(size.Width - originalSize.Width) > 0.0001
						|| Math.Abs(size.Height - originalSize.Height) > 0.0001)
					{
						Calculate();
						CalculateCellsLayout();
					}
					if (Container != null)
					{
						// ToSize truncates the fractional size for the container bounds, and the
						// size version is bumped so that dependants notice the change.
						Container.RelativeBounds = new RectangleF(Container.RelativeBounds.Location, size.ToSize());

						Container.IncreaseSizeVersion();
					}

					settingSize = false;
				}
			}
		}

		/// <summary>
		/// Used by LoadFromXml, which fills the fields itself.
		/// </summary>
		private TableObject()
		{
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public TableObject(TableObject tableObject)
		{
			// Shares the source's Container. A new TableStyle is built from the source style, the
			// column edges are copied, and a new TableRow built from each source row is attached
			// by AddRow.
			Container = tableObject.Container;
			size = tableObject.size;
			if(tableObject.tableStyle != null)
			{
				tableStyle = new TableStyle(tableObject.tableStyle);
			}
			columnSizes = new List<Double>(tableObject.columnSizes);
			rows = new List<TableRow>(tableObject.RowCount);
			for(Int32 rowIndex = 0; rowIndex < tableObject.RowCount; rowIndex++)
			{
				TableRow row = new TableRow(tableObject.rows[rowIndex]);
				AddRow(row);
			}
		}

		public TableObject(Int32 cols, Int32 rows, SizeF size)
		{
			// Cells start evenly spaced. When rows is 0 no row is created, which JoinTables uses.
			InitializeCells(cols, rows);
			this.size = size;
			CalculateCellsLayout();
		}

		/// <summary>
		/// Set table size in number of cells.
		/// </summary>
		/// <param name="cols"></param>
		/// <param name="rows"></param>
		public void SetSize(Int32 cols, Int32 rows)
		{
			if(ColumnCount == cols && RowCount == rows)
			{
				return;
			}

			// Columns are removed from, or appended at, the right end, both in the edge list and
			// in every row.
			if(ColumnCount > cols)
			{
				Int32 removeCount = ColumnCount - cols;
				columnSizes.RemoveRange(columnSizes.Count - removeCount, removeCount);
				foreach(TableRow row in this.rows)
				{
					row.RemoveLastCells(removeCount);
				}
			}
			else if(ColumnCount < cols)
			{
				Int32 addCount = cols - ColumnCount;
				for(Int32 i = 0; i < addCount; i++)
				{
					// Each new edge is 1, the right border. When the last edge is already 1, the
					// new columns start with zero width.
					columnSizes.Add(1);
				}
				foreach(TableRow row in this.rows)
				{
					for(Int32 i = 0; i < addCount; i++)
					{
						row.AddCell(new TableCell(row));
					}
				}
			}

			// Rows are trimmed from the bottom, and the remaining bottoms are not rescaled.
			if(RowCount > rows)
			{
				Int32 removeCount = RowCount - rows;
				this.rows.RemoveRange(this.rows.Count - removeCount, removeCount);
			}
			else if(RowCount < rows)
			{
				for(Int32 i = 0; i < rows - RowCount; i++)
				{
					new TableRow(this);
				}
			}
		}

		private void InitializeCells(Int32 cols, Int32 rows)
		{
			columnSizes = new List<Double>(cols);
			this.rows = new List<TableRow>(rows);

			// Builds evenly spaced cumulative edges: 4 columns give 0.25, 0.5, 0.75 and 1, and 2
			// rows give bottoms of 0.5 and 1.
			Double colPart = 1d / cols;
			for(Int32 rowIndex = 1; rowIndex <= cols; rowIndex++)
			{
				columnSizes.Add(colPart * rowIndex);
			}
			Double heightPart = 1d / rows;
			for(Int32 rowIndex = 1; rowIndex <= rows; rowIndex++)
			{
				TableRow row = new TableRow(this);
				row.RelativeBottom = heightPart * rowIndex;
				AddRow(row);
			}
		}

		public void CalculateCellsLayout()
		{
			if(rows == null)
			{
				return;
			}

			// Border pixels are the fraction times the size, truncated. Each cell spans the
			// difference between neighbouring borders, so rounding leaves no gaps: width 101 with
			// edges 0.5 and 1 gives borders 0, 50 and 101, and widths 50 and 51.
			List<Int32> rowBorderPositions = new List<Int32>();
			rowBorderPositions.Add(0);

			for(Int32 rowIndex = 0; rowIndex < RowCount; rowIndex++)
			{
				Int32 rowBorderPx = (Int32)(rows[rowIndex].RelativeBottom * size.Height);
				rowBorderPositions.Add(rowBorderPx);
			}

			List<Int32> colBorderPositions = new List<Int32>();
			colBorderPositions.Add(0);

			for(Int32 colIndex = 0; colIndex < ColumnCount; colIndex++)
			{
				Int32 colBorderPx = (Int32)(columnSizes[colIndex] * size.Width);
				colBorderPositions.Add(colBorderPx);
			}

			for(Int32 rowIndex = 0; rowIndex < RowCount; rowIndex++)
			{
				TableRow row = rows[rowIndex];
				Int32 y = rowBorderPositions[rowIndex];
				Int32 height = rowBorderPositions[rowIndex + 1] - rowBorderPositions[rowIndex];

				for(Int32 colIndex = 0; colIndex < ColumnCount; colIndex++)
				{
					TableCell cell = GetCell(colIndex, rowIndex);
					// A row with fewer cells than columns gets empty cells here, so later loops
					// can index every column.
					if(cell == null)
					{
						TableCell newCell = new TableCell(row);
						row.ReplaceCell(colIndex, newCell);
						cell = newCell;
					}
					Int32 width = colBorderPositions[colIndex + 1] - colBorderPositions[colIndex];
					cell.Bounds = new RectangleF(colBorderPositions[colIndex], y, width, height);
				}
			}
		}

		/// <summary>
		/// Paints cell backgrounds, then cell borders and the outer frame, then text, so each layer
		/// lies over the one before. Cell bounds are relative to the table and are offset by bounds
		/// in each pass.
		/// </summary>
		public override void Draw(IGraphics g, RectangleF bounds, Boolean isSelected)
		{
			if(isSelected)
			{
				DrawGrid(g, bounds);
			}

			// draw backgrounds
			for(Int32 rowIndex = 0; rowIndex < RowCount; rowIndex++)
			{
				TableRow row = rows[rowIndex];
				for(Int32 colIndex = 0; colIndex < ColumnCount; colIndex++)
				{
					TableCell cell = row.Cells[colIndex];
					RectangleF cellBounds = cell.Bounds.OffsetRectangle(bounds.X, bounds.Y);
					CellStyle style = GetCellStyle(cell, colIndex, rowIndex);
					cellBounds.Offset(-0.5f, -0.5f);
					cellBounds.Width += 0.5f;
					g.FillRectangle(new SolidBrush(style.BackgroundColor), cellBounds);
				}
			}

			// draw borders
			for(Int32 rowIndex = 0; rowIndex < RowCount; rowIndex++)
			{
				TableRow row = rows[rowIndex];
				for(Int32 colIndex = 0; colIndex < ColumnCount; colIndex++)
				{
					TableCell cell = row.Cells[colIndex];

					Rectangle cellBounds = Rectangle.Round(cell.Bounds.OffsetRectangle(bounds.X, bounds.Y));

					CellStyle style = GetCellStyle(cell, colIndex, rowIndex);
					if(style.Borders != null)
					{
						style.Borders.DrawBorders(g, cellBounds);
					}
				}
			}

			// Without a table style, a plain black frame is drawn. With one, a frame appears only
			// when the style defines an outer border, and the pen from GetPen is disposed after
			// use.
			if(tableStyle == null)
			{
				g.DrawRectangle(Pens.Black, Rectangle.Round(bounds));
			}
			else
			{
				if(tableStyle.Borders != null && tableStyle.Borders.Border != null)
				{
					using(Pen pen = tableStyle.Borders.Border.GetPen())
					{
						g.DrawRectangle(pen, Rectangle.Round(bounds));
					}
				}
			}

			// draw texts
			for(Int32 rowIndex = 0; rowIndex < RowCount; rowIndex++)
			{
				TableRow row = rows[rowIndex];
				for(Int32 colIndex = 0; colIndex < ColumnCount; colIndex++)
				{
					TableCell cell = row.Cells[colIndex];
					if(cell.Text != null)
					{
						TextRenderer textRenderer = new TextRenderer();
						textRenderer.Text = cell.Text;
						textRenderer.Offset = new Point((Int32)(bounds.X + cell.Bounds.X), (Int32)(bounds.Y + cell.Bounds.Y));
						textRenderer.DrawBounds = new Rectangle(0, 0, (Int32)cell.Bounds.Width, (Int32)cell.Bounds.Height);
						textRenderer.Calculate();
						// If the measured text is taller than its row, the row grows during
						// painting, before the text is drawn.
						if(textRenderer.TextBounds.Height > row.GetHeight())
						{
							cell.Row.Resize(textRenderer.TextBounds.Height);
						}
						textRenderer.Draw(g, Rectangle.Round(new Rectangle(textRenderer.Offset.X, textRenderer.Offset.Y, (Int32)cell.Bounds.Width, (Int32)cell.Bounds.Height)), true);
					}
				}
			}
		}

		private void DrawInvisibleBorders(IGraphics g, Rectangle cellBounds)
		{
			g.DrawRectangle(invisibleBordersPen, cellBounds);
		}

		/// <summary>
		/// Measures each non-null cell text against its current cell bounds and grows rows that are
		/// too short. This is the same check Draw makes, without the painting.
		/// </summary>
		public override void Calculate()
		{
			base.Calculate();

			for(Int32 rowIndex = 0; rowIndex < RowCount; rowIndex++)
			{
				TableRow row = rows[rowIndex];
				for(Int32 colIndex = 0; colIndex < ColumnCount; colIndex++)
				{
					TableCell cell = row.Cells[colIndex];
					if(cell.Text != null)
					{
						TextRenderer textRenderer = new TextRenderer();
						textRenderer.Text = cell.Text;
						textRenderer.DrawBounds = new Rectangle(0, 0, (Int32)cell.Bounds.Width, (Int32)cell.Bounds.Height);
						textRenderer.Calculate();
						if(textRenderer.TextBounds.Height > row.GetHeight())
						{
							cell.Row.Resize(textRenderer.TextBounds.Height);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sums every row's minimum height. The result is the lowest height the Size setter allows.
		/// </summary>
		private Single GetMinimumHeight(Single width)
		{
			Single height = 0f;
			for(Int32 i = 0; i < RowCount; i++)
			{
				TableRow row = rows[i];
				height += row.GetMinimumHeight();
			}
			return height;
		}

		/// <summary>
		/// Draws a dashed line at every row bottom and every column right edge, including the outer
		/// ones. The fractions are mapped onto size and shifted by bounds.
		/// </summary>
		private void DrawGrid(IGraphics g, RectangleF bounds)
		{
			for(Int32 i = 0; i < rows.Count; i++)
			{
				Double posY = rows[i].RelativeBottom * size.Height + bounds.Y;
				g.DrawLine(invisibleBordersPen, bounds.X, (Single)posY, bounds.Right, (Single)posY);
			}
			for(Int32 i = 0; i < columnSizes.Count; i++)
			{
				Double posX = columnSizes[i] * size.Width + bounds.X;
				g.DrawLine(invisibleBordersPen, (Single)posX, bounds.Y, (Single)posX, bounds.Bottom);
			}
		}

		#region serialization

		/// <summary>
		/// Writes the size, the optional style, and the row bottoms and column edges as
		/// invariant-culture fractions. Then it writes one row element per row, with its cells in
		/// column order, which is the layout LoadFromXml reads.
		/// </summary>
		public override void SaveToXml(XmlTextWriter writer)
		{
			writer.WriteStartElement("table");
			writer.WriteAttributeString("size", XmlUtils.SizeToString(size));
			if(tableStyle != null)
			{
				tableStyle.Save(writer);
			}
			writer.WriteStartElement("row-definitions");
			foreach(TableRow row in rows)
			{
				writer.WriteStartElement("row");
				writer.WriteAttributeString("size", row.RelativeBottom.ToString(SimXmlWriter.InvariantNumberFormat));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement("column-definitions");
			foreach(Double size in columnSizes)
			{
				writer.WriteStartElement("column");
				writer.WriteAttributeString("size", size.ToString(SimXmlWriter.InvariantNumberFormat));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			foreach(TableRow row in rows)
			{
				writer.WriteStartElement("row");
				for(Int32 colIndex = 0; colIndex < ColumnCount; colIndex++)
				{
					row.Cells[colIndex].SaveToXml(writer);
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		public static TableObject LoadFromXml(XElement xElement)
		{
			if(xElement == null)
			{
				return null;
			}

			TableObject tableObject = new TableObject();

			tableObject.size = XmlUtils.SizeFromString(XmlUtils.GetValue(xElement.Attribute("size")));

			tableObject.tableStyle = TableStyle.FromXElement(xElement.Element("style"));

			// Row definitions create rows with their stored bottoms, and column definitions fill
			// the edge list. Cells are read only after both, so every row already exists when
			// cells are placed by index.
			XElement rowDefs = xElement.Element("row-definitions");
			if(rowDefs != null)
			{
				foreach(XElement rowElement in rowDefs.Elements("row"))
				{
					Double rowSize = XmlUtils.GetValue(rowElement.Attribute("size")).ParseDoubleInvariant(0);
					TableRow row = new TableRow(tableObject);
					row.RelativeBottom = rowSize;
					tableObject.AddRow(row);
				}
			}

			XElement columnElement = xElement.Element("column-definitions");
			if(columnElement != null)
			{
				foreach(XElement element in columnElement.Elements("column"))
				{
					Double colSize = XmlUtils.GetValue(element.Attribute("size")).ParseDoubleInvariant(0);
					tableObject.columnSizes.Add(colSize);
				}
			}

			tableObject.SetSize(tableObject.columnSizes.Count, tableObject.rows.Count);

			Int32 rowIndex = 0;
			// Elements returns direct children only, so the row elements inside row-definitions
			// are not read again here. Each child of a row becomes the next cell, starting from
			// column 0.
			foreach(XElement rowElement in xElement.Elements("row"))
			{
				TableRow row = tableObject.rows[rowIndex];
				IEnumerable<XElement> cellElements = rowElement.Elements();
				Int32 colIndex = 0;
				foreach(XElement celement in cellElements)
				{
					TableCell cell = TableCell.FromXElement(row, celement);
					tableObject.SetCell(colIndex, rowIndex, cell);
					colIndex++;
				}
				rowIndex++;
			}

			// The layout pass also fills any cell the file left out with an empty one.
			tableObject.CalculateCellsLayout();

			return tableObject;
		}

		#endregion

		public override EditAction GetEditActionAt(RenderedTextCache rendering, PointF location)
		{
			CellSelection selection = SelectCell(rendering, location);

			if(selection != null)
			{
				return GetEditActionForCell(rendering, selection.ColumnIndex, selection.RowIndex);
			}
			return null;
		}

		/// <summary>
		/// Converts the point to a fraction of the rendered part, then takes the first row bottom
		/// and column edge beyond it. With bottoms 0.5 and 1, a point three quarters down gives
		/// 0.75 and so row 1. Returns null when the table was not rendered or when no row or column
		/// is found.
		/// </summary>
		private CellSelection SelectCell(RenderedTextCache rendering, PointF location)
		{
			RenderedPart part = rendering.GetPartOfObject(this);
			if(part == null)
			{
				return null;
			}

			Single locationX = (location.X - part.Bounds.X) / part.Width;
			Single locationY = (location.Y - part.Bounds.Y) / part.Height;

			Int32 rowIndex = -1;
			for(Int32 i = 0; i < rows.Count; i++)
			{
				if(locationY < rows[i].RelativeBottom)
				{
					rowIndex = i;
					break;
				}
			}
			if(rowIndex == -1)
			{
				if(locationY < part.Bounds.Bottom)
				{
					rowIndex = rows.Count - 1;
				}
			}

			Int32 columnIndex = -1;
			for(Int32 i = 0; i < columnSizes.Count; i++)
			{
				if(locationX < columnSizes[i])
				{
					columnIndex = i;
					break;
				}
			}
			if(columnIndex == -1)
			{
				if(locationX < part.Bounds.Right)
				{
					columnIndex = columnSizes.Count - 1;
				}
			}

			if(rowIndex != -1 && columnIndex != -1)
			{
				return new CellSelection(GetCell(columnIndex, rowIndex), columnIndex, rowIndex);
			}
			return null;
		}

		public override EditAction GetEditAction(RenderedTextCache rendering, NestedSelection selection)
		{
			TableSelection tableSelection = selection as TableSelection;
			if (tableSelection != null)
			{
				return GetEditActionForCell(rendering, tableSelection.ColumnIndex, tableSelection.RowIndex);
			}
			return null;
		}

		public EditAction GetEditActionForCell(RenderedTextCache rendering, Int32 col, Int32 row)
		{
			if (col < 0 || row < 0 || col >= ColumnCount || row >= RowCount)
			{
				return null;
			}

			RenderedPart part = rendering.GetPartOfObject(this);
			if(part != null)
			{
				TableCell cell = GetCell(col, row);
				// Cell bounds are relative to the table, so the rendered part's position,
				// truncated to whole pixels, is added to put the editor bounds in the rendering's
				// coordinates.
				Rectangle cellBounds = Rectangle.Round(cell.Bounds);
				cellBounds.X += (Int32)part.X;
				cellBounds.Y += (Int32)part.Y;
				
				FormattedText text = cell.GetTextOrDefaultIfEmpty();
				// A default text is stored back into an empty cell, so the EditAction and the cell
				// share the same text object.
				if (cell.Text == null)
				{
					cell.Text = text;
				}

				return new EditAction(cell, rendering, text, cellBounds)
				{
					BackgroundColor = GetCellStyle(cell, col, row).BackgroundColor,
					NestedSelection = new TableSelection(col, row),
				};
			}
			return null;
		}

		/// <summary>
		/// Resolves styles in priority order. The cell's own style comes first. With a table style,
		/// row 0 takes the header and the last row takes the footer, then column 0 takes the
		/// first-column style, then the alternating row styles apply. In a one-row table the footer
		/// check runs after the header check, and its value, even null, replaces the header.
		/// </summary>
		public CellStyle GetCellStyle(TableCell cell, Int32 colIndex, Int32 rowIndex)
		{
			CellStyle style = cell.Style;
			if(style == null && tableStyle != null)
			{
				if(rowIndex == 0)
				{
					style = tableStyle.HeaderStyle;
				}
				if(rowIndex == RowCount - 1)
				{
					style = tableStyle.FooterStyle;
				}

				if(style == null)
				{
					if(colIndex == 0)
					{
						style = tableStyle.FirstColumnStyle;
					}
				}
				if(style == null)
				{
					// Odd indices take OddRowStyle, as does every row when there is no even style.
					// Row 2, when an even style exists, takes EvenRowStyle.
					if(rowIndex % 2 == 1 || tableStyle.EvenRowStyle == null)
					{
						style = tableStyle.OddRowStyle;
					}
					else
					{
						style = tableStyle.EvenRowStyle;
					}
				}
			}

			CellStyle temp = style;
			// When nothing resolves, each call builds a new default style with a 1-pixel black
			// border, so callers always get a non-null style.
			if(style == null)
			{
				temp = new CellStyle();
				temp.Borders = new BordersDefinition(new BorderDefinition(1, Color.Black));
			}
			return temp;
		}

		/// <summary>
		/// Returns null when the row or column lies beyond the stored cells, which
		/// CalculateCellsLayout uses to find gaps. Indices must not be negative.
		/// </summary>
		public TableCell GetCell(Int32 columnIndex, Int32 rowIndex)
		{
            if (rowIndex >= rows.Count || columnIndex >= rows[rowIndex].Cells.Count)
			{
				return null;
			}
			return rows[rowIndex].Cells[columnIndex];
		}

		public void SetCell(Int32 columnIndex, Int32 rowIndex, TableCell cell)
		{
			rows[rowIndex].ReplaceCell(columnIndex, cell);
		}

		public void SetRow(Int32 rowIndex, TableRow row)
		{
			rows[rowIndex] = row;
		}

		/// <summary>
		/// Every row must have a cell at columnIndex.
		/// </summary>
		public TableCell[] GetColumn(Int32 columnIndex)
		{
			TableCell[] column = new TableCell[RowCount];
			for(Int32 i = 0; i < RowCount; i++)
			{
				column[i] = rows[i].Cells[columnIndex];
			}
			return column;
		}

		public void SetColumn(Int32 columnIndex, TableCell[] column)
		{
			for(Int32 i = 0; i < RowCount; i++)
			{
				rows[i].ReplaceCell(columnIndex, column[i]);
			}
		}

		public void AddNewRow()
		{
			rows.Add(new TableRow(this));
			// The ratio is the new row's bottom minus the previous row's bottom, or minus 0 when
			// there are at most two rows. Every bottom, including the new one, is divided by this
			// ratio.
			Double newRowRatio = rows[rows.Count - 1].RelativeBottom - (rows.Count > 2 ? rows[rows.Count - 2].RelativeBottom : 0);
			for(Int32 i = 0; i < rows.Count; i++)
			{
				rows[i].RelativeBottom = rows[i].RelativeBottom / newRowRatio;
			}
			CalculateCellsLayout();
		}

		public void InsertNewRow(Int32 index)
		{
			// The new row gets the pixel height of the row above it, or of the first row when
			// inserting at 0, and the table grows by that amount. Heights 20 and 30 with index 1
			// become 20, 20 and 30, with a sum of 70 and bottoms of 20/70, 40/70 and 1. Rows and
			// Container must exist.
			List<Single> rowHeights = new List<Single>();
			foreach(TableRow row in rows)
			{
				rowHeights.Add(row.GetHeight());
			}
			Single height = 0;
			if(index > 0)
			{
				height = rowHeights[index - 1];
			}
			else
			{
				height = rowHeights[index];
			}
			rows.Insert(index, new TableRow(this));
			rowHeights.Insert(index, height);
			Single sumHeights = rowHeights.Sum();

			Single summator = 0f;
			for(Int32 i = 0; i < rows.Count; i++)
			{
				summator += rowHeights[i];
				rows[i].RelativeBottom = summator / sumHeights;
			}

			// The field is set directly, so the Size setter's minimum-height clamp and
			// recalculation are skipped, and the Container is resized explicitly instead.
			size.Height = sumHeights;
			Container.Size = size;
			Container.IncreaseSizeVersion();
			CalculateCellsLayout();
		}

		public void AddNewColumn()
		{
			foreach(TableRow row in rows)
			{
				row.AddCell(new TableCell(row));
			}
			// Shrinks the existing edges by dividing by 1 plus the width of the last column, then
			// appends an edge at 1. Edges 1/3, 2/3 and 1 give a ratio of 4/3 and become 0.25, 0.5,
			// 0.75 and 1. With two or fewer columns, the last edge itself is used as that width.
			Double newColRatio = 1 + (columnSizes[columnSizes.Count - 1] - (columnSizes.Count > 2 ? columnSizes[columnSizes.Count - 2] : 0));
			for(Int32 i = 0; i < columnSizes.Count; i++)
			{
				columnSizes[i] = columnSizes[i] / newColRatio;
			}
			columnSizes.Add(1);
			CalculateCellsLayout();
		}

		public void InsertNewColumn(Int32 index)
		{
			foreach(TableRow row in rows)
			{
				row.InsertCell(index, new TableCell(row));
			}
			// The edges are rescaled as in AddNewColumn, and the new edge is appended at the end.
			// The widths keep their old order while the cells from index onwards shift one column
			// right.
			Double newColRatio = 1 + (columnSizes[columnSizes.Count - 1] - (columnSizes.Count > 2 ? columnSizes[columnSizes.Count - 2] : 0));
			for(Int32 i = 0; i < columnSizes.Count; i++)
			{
				columnSizes[i] = columnSizes[i] / newColRatio;
			}
			columnSizes.Add(1);
			CalculateCellsLayout();
		}

		public void RemoveRowOfCell(TableCell cell)
		{
			// A cell whose row is not in this table gives -1, which RemoveRow ignores.
			Int32 rowIndex = GetRowOfCell(cell);
			RemoveRow(rowIndex);
		}

		public void RemoveRow(Int32 index)
		{
			if(index < 0 || index >= RowCount)
			{
				return;
			}

			// Bottoms are rebuilt from the remaining pixel heights, so the other rows keep their
			// heights and the table shrinks. Heights 20, 30 and 50 without index 1 give bottoms of
			// 20/70 and 1, and a height of 70. Removing the last row leaves a height of 0.
			List<Single> rowHeights = new List<Single>();
			foreach(TableRow row in rows)
			{
				rowHeights.Add(row.GetHeight());
			}
			rows.RemoveAt(index);
			rowHeights.RemoveAt(index);
			Single sumHeights = rowHeights.Sum();
			Single summator = 0;
			for(Int32 i = 0; i < rows.Count; i++)
			{
				summator += rowHeights[i];
				rows[i].RelativeBottom = summator / sumHeights;
			}
			size.Height = sumHeights;
			Container.Size = size;
			Container.IncreaseSizeVersion();

			CalculateCellsLayout();
		}

		public void RemoveColumn(Int32 index)
		{
			if(index < 0 || index >= ColumnCount)
			{
				return;
			}
			foreach(TableRow row in rows)
			{
				row.RemoveCell(index);
			}
			// The ratio is the share of width left after the column is removed. Edges before the
			// column are divided by it, and edges after it first lose the removed width. Edges
			// 0.25, 0.5 and 1 without index 1 give a ratio of 0.75 and become 1/3 and 1.
			Double ratio = 1 - (index > 0 ? columnSizes[index] - columnSizes[index - 1] : columnSizes[index]);
			Double lastPos = 0;
			Double delta = 0;
			for(Int32 i = 0; i < columnSizes.Count; i++)
			{
				if(index == i)
				{
					delta = columnSizes[i] - lastPos;
					lastPos = columnSizes[i];
				}
				else
				{
					lastPos = columnSizes[i];
					columnSizes[i] = (columnSizes[i] - delta) / ratio;
				}
			}
			columnSizes.RemoveAt(index);
			CalculateCellsLayout();
		}

		public Int32 GetRowOfCell(TableCell cell)
		{
			// Returns -1 when the cell's row is not in this table.
			return rows.IndexOf(cell.Row);
		}

		public Int32 GetColumnOfCell(TableCell cell)
		{
			return cell.Row.Cells.IndexOf(cell);
		}

		public void RemoveColumnOfCell(TableCell cell)
		{
			Int32 colIndex = GetColumnOfCell(cell);
			RemoveColumn(colIndex);
		}

		public override InlineObject DeepCopy()
		{
			TableObject copy = new TableObject(this);
			copy.columnSizes = new List<Double>(this.columnSizes);
			return copy;
		}

		private void AddRow(TableRow row)
		{
			// Sets the back-reference before storing, so the row reports this table as its owner.
			row.Table = this;
			rows.Add(row);
		}

		public static TableObject JoinTables(List<TableObject> tables)
		{
			// Stacks the tables vertically. The result is as wide as the widest table, as tall as
			// their summed heights, and has the column count of the table with the most columns.
			// The list must not be empty, because First throws on an empty sequence.
			Int32 maxCols = 0;
			SizeF newSize = new SizeF();
			foreach (TableObject tableObject in tables)
			{
				maxCols = Math.Max(maxCols, tableObject.ColumnCount);
				newSize.Height += tableObject.size.Height;
				newSize.Width = Math.Max(tableObject.size.Width, newSize.Width);
			}

			TableObject mergedTable = new TableObject(maxCols, 0, newSize);
			
			Single summator = 0;
			foreach (TableObject tableObject in tables)
			{
				for(Int32 rowIndex = 0; rowIndex < tableObject.rows.Count; rowIndex++)
				{
					TableRow row = new TableRow(tableObject.rows[rowIndex]);
					// Maps each row bottom into the joined height, after the tables above it. With
					// heights 40 and 60, a bottom of 0.5 in the first table becomes 0.2, and the
					// second table's last row ends at 1.
					row.RelativeBottom = (summator + row.RelativeBottom * tableObject.size.Height) / newSize.Height;
					mergedTable.AddRow(row);
				}
				summator += tableObject.size.Height;
			}
			
			// Column edges come from the first table, except its last edge. The merged table keeps
			// its even spacing for the remaining edges, ending at 1.
			List<Double> firstColumnSizes = tables.First().columnSizes;
			for (Int32 i = 0; i < firstColumnSizes.Count - 1; i++)
			{
				mergedTable.columnSizes[i] = firstColumnSizes[i];
			}
			
			mergedTable.size = newSize;
			// The layout pass fills rows from narrower tables with empty cells, up to the merged
			// column count.
			mergedTable.CalculateCellsLayout();

			return mergedTable;
		}

		/// <summary>
		/// Converts a cumulative edge to pixels without truncation, unlike CalculateCellsLayout.
		/// </summary>
		public Single GetColumnRight(Int32 columnIndex)
		{
			return (Single)(columnSizes[columnIndex] * this.size.Width);
		}

		public Single GetRowBottom(Int32 rowIndex)
		{
			return (Single)(rows[rowIndex].RelativeBottom * this.size.Height);
		}

		public override void Invalidate()
		{
			base.Invalidate();
			// Bumps the size version of every paragraph in every cell and invalidates the inline
			// objects inside them, so nested tables are invalidated too. Cells without text or
			// paragraphs are skipped.
			foreach (TableRow row in this.rows)
			{
				foreach(TableCell cell in row.Cells)
				{
					if (cell == null || cell.Text == null || cell.Text.Paragraphs == null)
					{
						continue;
					}

					foreach(FormattedParagraph para in cell.Text.Paragraphs)
					{
						para.IncreaseSizeVersion();
						foreach(TextPart part in para.Parts)
						{
							if (part.InlineObject != null)
							{
								part.InlineObject.Invalidate();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the column and row as X and Y, or (-1, -1) when the cell is not in this table.
		/// </summary>
		public Point GetCoordinatesOfCell(TableCell tableCell)
		{
			Int32 rowIndex = this.rows.IndexOf(tableCell.Row);
			Int32 colIndex = tableCell.Row.Cells.IndexOf(tableCell);
			if (rowIndex == -1 || colIndex == -1)
			{
				return new Point(-1, -1);
			}
			return new Point(colIndex, rowIndex);
		}

		public override string ToString()
		{
			return "[TABLE " + ColumnCount + "x" + RowCount + "] ";
		}

		/// <summary>
		/// Changes no RelativeBottom and does not redo the cell layout.
		/// </summary>
		public void InsertRow(Int32 index, TableRow row)
		{
			rows.Insert(index, row);
			row.Table = this;
		}

		public void InsertColumn(Int32 index, TableCell[] cells)
		{
			// Only as many cells as there are rows are used, each reassigned to its row. The edges
			// are then rescaled as in AddNewColumn, and an edge of 1 is inserted at index.
			for (Int32 i = 0; i < Math.Min(cells.Length, rows.Count); i++)
			{
				TableRow row = rows[i];
				TableCell cell = cells[i];
				cell.Row = row;
				row.InsertCell(index, cell);
			}

			Double newColRatio = 1 + (columnSizes[columnSizes.Count - 1] - (columnSizes.Count > 2 ? columnSizes[columnSizes.Count - 2] : 0));
			for (Int32 i = 0; i < columnSizes.Count; i++)
			{
				columnSizes[i] = columnSizes[i] / newColRatio;
			}
			
			columnSizes.Insert(index, 1);
			CalculateCellsLayout();
		}

		public override IObjectPartSelection GetObjectPartAt(RenderedTextCache rendering, Point location)
		{
			return SelectCell(rendering, location);
		}

		public override List<IObjectPartSelection> GetObjectParts(RenderedTextCache rendering, IObjectPartSelection fromObjectPart, Point toLocation, List<IObjectPartSelection> currentSelectedParts)
		{
			CellSelection fromCell = fromObjectPart as CellSelection;
			if (fromCell == null)
			{
				return new List<IObjectPartSelection>();
			}
			
			CellSelection toCell = SelectCell(rendering, toLocation);
			if (toCell == null)
			{
				return new List<IObjectPartSelection>();
			}

			// Selects the rectangle spanned by the start cell and the cell under toLocation, in
			// row-major order, whichever corner the drag starts from.
			Int32 minRow = Math.Min(fromCell.RowIndex, toCell.RowIndex);
			Int32 minCol = Math.Min(fromCell.ColumnIndex, toCell.ColumnIndex);
			Int32 maxRow = Math.Max(fromCell.RowIndex, toCell.RowIndex);
			Int32 maxCol = Math.Max(fromCell.ColumnIndex, toCell.ColumnIndex);
			List<IObjectPartSelection> result = new List<IObjectPartSelection>();
			for (Int32 row = minRow; row <= maxRow; row++)
			{
				for (Int32 col = minCol; col <= maxCol; col++)
				{
					result.Add(new CellSelection(GetCell(col, row), col, row));
				}
				
			}
			// When nothing is selected yet, a one-cell range yields no parts, so a drag that stays
			// inside its start cell selects nothing.
			if (currentSelectedParts.Count == 0 && result.Count <= 1)
			{
				return new List<IObjectPartSelection>();
			}
			return result;
		}
	}
}
