/*
 * Lays a PrintDataTable out over printed sheets and draws it through a PrintDocument, splitting it
 * into a grid of sub-pages wherever rows or columns pass the margin bounds. CalculateLayout
 * measures every cell with zoomed fonts, positions rows and columns and marks the breaks.
 * CalculatePages turns those marks into the breakRows and breakColumns boundary lists and the
 * sub-page counts. PrintPage and DrawTableGrid then draw the sub-page chosen by currentSubPageX
 * and currentSubPageY, so layout must run before drawing, SetPage or GetPageCount. The metafile
 * helpers and Update give a preview the same layout without printing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

namespace ElleRen.Printing.Tables
{
	class TablePrintRenderer : IPrintRenderer
	{
		/// <summary>
		/// Sub-page column and row being drawn; PrintPage and DrawTableGrid use them to index
		/// breakColumns and breakRows.
		/// </summary>
		private int currentSubPageX = 0;
		private int currentSubPageY = 0;
		/// <summary>
		/// Zero-based index over all sub-pages; totalPages is subpagesX * subpagesY after layout.
		/// </summary>
		private int currentPage = 0;
		private int totalPages = 0;

		/// <summary>
		/// Sub-pages across and down, set by CalculatePages.
		/// </summary>
		private int subpagesX = 0;
		private int subpagesY = 0;

		/// <summary>
		/// Each list starts with -1, and every later entry is the last index on a sub-page, so
		/// sub-page k covers breaks[k]+1 through breaks[k+1]. Example: rows 0 to 9 with a break
		/// after row 4 give [-1, 4, 9], which is rows 0–4, then rows 5–9.
		/// </summary>
		private List<int> breakColumns = new List<int>();
		private List<int> breakRows = new List<int>();

		public int Dpi { get; set; } = 96;

		/// <summary>
		/// Set from PrinterSettings.Copies in BeginPrint and decremented after each full pass over
		/// the pages.
		/// </summary>
		private int remainingCopies = 0;

		/// <summary>
		/// Multiplies every font size in AdjustFont; 0 is treated as 1.
		/// </summary>
		private float scaleZoom = 1.0f;
		public float ScaleZoom
		{
			get { return scaleZoom; }
			set { scaleZoom = value; }
		}

		private TablePrintSettings currentPageSettings = new TablePrintSettings();
		public PrintSettings CurrentPageSettings
		{
			get { return currentPageSettings; }
		}

		private TablePrintSettings settings = new TablePrintSettings();

		public TablePrintSettings Settings
		{
			get { return settings; }
			set { settings = value; }
		}


		private System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
		private System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();

		public TablePrintRenderer()
		{
			Initialize();
		}

		/// <summary>
		/// Any exception here is swallowed, which leaves the settings' bounds at their previous
		/// values.
		/// </summary>
		private void Initialize()
		{
			try
			{
				// The dialog shares printDocument, so the printer and range chosen in it are the
				// ones printDocument.Print uses.
				printDialog.Document = printDocument;
				printDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);
				printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);

				Rectangle pageBounds = PrintUtils.GetPaperBounds(printDocument.DefaultPageSettings);
				settings.PageBounds = pageBounds;

				Margins margins = printDocument.DefaultPageSettings.Margins;
				// Margin bounds are the page bounds shrunk by each margin: a page at X 0 that is
				// 850 wide, with 100 left and right margins, gives X 100 and width 650.
				settings.MarginBounds = new Rectangle(
					pageBounds.X + margins.Left,
					pageBounds.Y + margins.Top,
					pageBounds.Width - margins.Left - margins.Right,
					pageBounds.Height - margins.Top - margins.Bottom);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The table actually laid out and drawn: either Table itself or a column subset of it,
		/// rebuilt by each CalculateLayout.
		/// </summary>
		private PrintDataTable printedTable;

		private void PrintDocument_PrintPage(
			object sender,
			PrintPageEventArgs e)
		{
			// Layout is measured on the printer's Graphics at the start of each pass, so every
			// copy is measured again.
			if (currentPage == 0)
			{
				CalculateLayout(e.Graphics);
				totalPages = CalculatePages(printedTable);
			}

			// The dialog's page numbers are 1-based and currentPage is 0-based. A FromPage of 3
			// moves currentPage 0 forward to 2, and ToPage caps it from above.
			if (printDocument.PrinterSettings.PrintRange == PrintRange.SomePages)
			{
				if (printDocument.PrinterSettings.FromPage - 1 > currentPage)
					currentPage = printDocument.PrinterSettings.FromPage - 1;

				if (printDocument.PrinterSettings.ToPage - 1 < currentPage)
					currentPage = printDocument.PrinterSettings.ToPage - 1;
			}

			if (currentPage < totalPages)
			{
				// Mono's printer surface (libgdiplus writing PostScript) moves text off its place, where the clip
				// hides it: the page goes to the printer as the preview's picture, at the printer's resolution
				if (GarreTix.Common.Utils.Framework.IsRunningOnMono())
				{
					// Rendering scale is the printer's DpiX divided by 100, never below 1; for
					// example, 600 dpi gives 6.
					using (Bitmap page = PrintUtils.DrawPage(this, currentPage, Math.Max(1f, e.Graphics.DpiX / 100f)))
						e.Graphics.DrawImage(page, settings.PageBounds);
				}
				else
					PrintPage(e.Graphics, true);

				// Moves across first, then down to the next row of sub-pages. With subpagesX 3,
				// page index 4 is X 1, Y 1.
				currentSubPageX++;
				if (currentSubPageX >= subpagesX)
				{
					currentSubPageX = 0;
					currentSubPageY++;
				}

				currentPage++;

				if (currentPage < totalPages)
				{
					e.HasMorePages = true;
				}
				else
				{
					// Ends one copy. Resetting to page 0 makes the next copy run layout again, and
					// HasMorePages stays true while copies remain.
					remainingCopies--;
					currentPage = 0;
					currentSubPageX = 0;
					currentSubPageY = 0;

					if (remainingCopies >= 1)
						e.HasMorePages = true;
				}
			}
			else
			{
				// Reached when no pages exist, for example an empty table with totalPages 0.
				e.HasMorePages = false;
			}
		}

		/// <summary>
		/// Selects a sub-page by its linear index in the same across-then-down order used when
		/// printing; subpagesX must already be set by layout. Example: subpagesX 2 and page 5 give
		/// X 1, Y 2.
		/// </summary>
		public void SetPage(int page)
		{
			currentPage = page;
			currentSubPageX = page % subpagesX;
			currentSubPageY = (int)Math.Floor((float)page / (float)subpagesX);
		}

		/// <summary>
		/// Converts the PageBreakAfter marks into boundary lists and returns the number of
		/// sub-pages.
		/// </summary>
		private int CalculatePages(PrintDataTable table)
		{
			breakRows.Clear();
			breakColumns.Clear();

			breakRows.Add(-1);
			for (int i = 0; i < table.Rows.Count; i++)
			{
				if (table.Rows[i].PageBreakAfter)
					breakRows.Add(i);
			}
			breakColumns.Add(-1);
			for (int i = 0; i < table.Columns.Count; i++)
			{
				if (table.Columns[i].PageBreakAfter)
					breakColumns.Add(i);
			}

			// Closes the last range unless a break already ends there. An empty table keeps only
			// -1, giving zero sub-pages on that axis and a page count of 0.
			if (table.Rows.Count > 0 && !table.Rows.Last().PageBreakAfter)
			{
				breakRows.Add(table.Rows.Count - 1);
			}

			int rows = breakRows.Count;
			if (table.Columns.Count > 0 && !table.Columns.Last().PageBreakAfter)
			{
				breakColumns.Add(table.Columns.Count - 1);
			}
			int columns = breakColumns.Count;

			subpagesX = columns - 1;
			subpagesY = rows - 1;

			// Example: breakRows [-1, 4, 9] and breakColumns [-1, 3] give 1 × 2 = 2 pages.
			return (subpagesX) * (subpagesY);
		}

		private void CalculateLayout(Graphics g)
		{
			// Rebuilds the drawn table from the current settings, so IncludedColumns changes take
			// effect on the next layout.
			printedTable = CreateTableFromIncludedColumns(Table);

			PrintDataTable table = printedTable;

			// initialise the calculated values in the tables.
			foreach (PrintDataTableRow row in table.Rows)
			{
				// Sizes and break marks from an earlier layout are cleared, because the same row
				// and column objects are laid out again.
				row.CalculatedHeight = (float)0;
				row.PageBreakAfter = false;
			}

			for (int i = 0; i < table.Columns.Count; i++)
			{
				PrintDataTableColumn column = table.Columns[i];
				column.CalculatedWidth = (float)0;
				column.PageBreakAfter = false;

				foreach (PrintDataTableRow row in table.Rows)
				{
					Font font = null;
					if (row.IsHeader)
						font = AdjustFont(table.HeaderFont);
					else
						font = AdjustFont(table.Font);

					// The width limit of the margin area makes long text wrap, so row height grows
					// instead of a column growing past the page.
					SizeF size = g.MeasureString(row.Cells[i].Data, font, settings.MarginBounds.Width);
					column.CalculatedWidth = Math.Max(column.CalculatedWidth, size.Width);
					row.CalculatedHeight = Math.Max(row.CalculatedHeight, size.Height);
				}
			}

			// Scales every column by one factor so the widths sum to the margin width, rounding
			// each down. Example: 1000 of columns on a 500 wide area halves each; a narrower table
			// is widened.
			if (table.FitToPageWidth)
			{
				int pageWidth = Settings.MarginBounds.Right - Settings.MarginBounds.Left;
				float tableWidth = table.Columns.Select(x => x.CalculatedWidth).Sum();
				float scale = pageWidth / tableWidth;
				foreach (PrintDataTableColumn column in table.Columns)
				{
					column.CalculatedWidth = (float)Math.Floor((float)(column.CalculatedWidth * scale));
				}
			}

			// A column holding images is widened by the tallest such row's height, because
			// PrintPage draws each icon as a square of the row's height ahead of the text.
			for (int i = 0; i < table.Columns.Count; i++)
			{
				PrintDataTableColumn column = table.Columns[i];
				if (table.Rows.Any(x => x.Cells[i].Image != null))
					column.CalculatedWidth += table.Rows.Where(x => x.Cells[i].Image != null).Max(x => x.CalculatedHeight);
			}

			// A row that would pass the bottom margin starts again at the top and marks the
			// previous row as a break. Y is therefore the position on that row's own sheet.
			float currentY = Settings.MarginBounds.Top;
			for (int i = 0; i < table.Rows.Count; i++)
			{
				PrintDataTableRow row = table.Rows[i];
				row.Y = currentY;
				currentY += row.CalculatedHeight;

				if (currentY > Settings.MarginBounds.Bottom)
				{
					currentY = Settings.MarginBounds.Top;
					table.Rows[i - 1].PageBreakAfter = true;
					row.Y = currentY;
					currentY += row.CalculatedHeight;
					continue;
				}
			}

			// Same scheme across: an overflowing column restarts at the left margin, and the
			// previous column is marked as a break.
			float currentX = Settings.MarginBounds.Left;
			PrintDataTableColumn headerColumn = table.Columns.FirstOrDefault();
			for (int i = 0; i < table.Columns.Count; i++)
			{
				PrintDataTableColumn column = table.Columns[i];
				column.X = currentX;
				currentX += column.CalculatedWidth;

				if (currentX > Settings.MarginBounds.Right)
				{
					currentX = Settings.MarginBounds.Left;
					table.Columns[i - 1].PageBreakAfter = true;

					column.X = currentX;
					currentX += column.CalculatedWidth;
				}
			}

			// Holds the end positions reached on the last row and column of sub-pages.
			table.Size = new SizeF(currentX, currentY);
		}

		/// <summary>
		/// Returns the source table when no subset is set. Otherwise it builds a copy with the
		/// source style, the listed columns in list order and new rows that hold the same cell
		/// objects; IncludedColumns [2, 0] puts source column 2 first. Column objects are shared,
		/// so layout writes their widths and positions on the source columns.
		/// </summary>
		private PrintDataTable CreateTableFromIncludedColumns(PrintDataTable table)
		{
			if (settings.IncludedColumns == null || settings.IncludedColumns.Count == 0)
				return table;

			PrintDataTable result = new PrintDataTable();
			result.CopyStyleFrom(table);

			// make sure all the columns are there first so that the page break logic works
			for (int i = 0; i < settings.IncludedColumns.Count; i++)
			{
				int index = settings.IncludedColumns[i];
				result.Columns.Add(table.Columns[index]);
			}

			for (int i = 0; i < table.Rows.Count; i++)
			{
				PrintDataTableRow newRow = new PrintDataTableRow();
				PrintDataTableRow row = table.Rows[i];
				newRow.IsHeader = row.IsHeader;
				newRow.Height = row.Height;

				for (int j = 0; j < settings.IncludedColumns.Count; j++)
				{
					int index = settings.IncludedColumns[j];
					newRow.Cells.Add(row.Cells[index]);
				}

				result.Rows.Add(newRow);
			}

			return result;
		}

		public PrintDataTable Table
		{
			get
			{
				return settings.Table;
			}
		}

		private void PrintDocument_BeginPrint(
			object sender,
			PrintEventArgs e)
		{
			// GetPageCount reflects the previous layout; the first PrintPage lays the table out
			// again and recounts.
			remainingCopies = printDocument.PrinterSettings.Copies;
			currentPage = 0;
			totalPages = GetPageCount();
		}

		/// <summary>
		/// Redraws target into a page-sized EMF+ metafile on a white background, clipped to
		/// clipBounds, with a 1×1 bitmap's device context as the reference. The Graphics and the
		/// metafile are disposed before the buffer is read, so the stream holds the finished
		/// recording, which is then loaded again as the result.
		/// </summary>
		private Metafile ClipMetafile(Metafile target, Rectangle pageBounds, Rectangle clipBounds)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			{
				using (Graphics gFake = Graphics.FromImage(bitmap))
				{
					IntPtr ipHdc = gFake.GetHdc();

					MemoryStream stream = new MemoryStream();
					Metafile metafile = new Metafile(stream, ipHdc, pageBounds, MetafileFrameUnit.Pixel, EmfType.EmfPlusOnly);

					Graphics g = Graphics.FromImage(metafile);

					System.Drawing.GraphicsUnit units = GraphicsUnit.Pixel;
					RectangleF bounds = target.GetBounds(ref units);

					g.FillRectangle(Brushes.White, pageBounds);
					g.SetClip(clipBounds, System.Drawing.Drawing2D.CombineMode.Replace);
					g.DrawImage(target, bounds);
					g.Clip = new Region();
					g.Dispose();

					metafile.Dispose();

					gFake.ReleaseHdc(ipHdc);
					gFake.Dispose();

					MemoryStream streamResult = new MemoryStream(stream.GetBuffer());
					Metafile result = (Metafile)Metafile.FromStream(streamResult);

					return result;
				}
			}
		}

		/// <summary>
		/// Records layout and the current sub-page into a metafile, measuring text on the
		/// metafile's own Graphics, and returns it reloaded from its stream.
		/// </summary>
		private Metafile PrintToMetafile()
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			{
				using (Graphics gFake = Graphics.FromImage(bitmap))
				{
					IntPtr ipHdc = gFake.GetHdc();

					MemoryStream stream = new MemoryStream();
					Metafile metafile = new Metafile(stream, ipHdc);

					Graphics g = Graphics.FromImage(metafile);

					CalculateLayout(g);
					totalPages = CalculatePages(printedTable);
					PrintPage(g, false);

					g.Dispose();

					metafile.Dispose();

					gFake.ReleaseHdc(ipHdc);
					gFake.Dispose();

					MemoryStream streamResult = new MemoryStream(stream.GetBuffer());
					Metafile result = (Metafile)Metafile.FromStream(streamResult);

					return result;
				}
			}
		}

		/// <summary>
		/// Returns a new Font on each call, scaled by the zoom.
		/// </summary>
		private Font AdjustFont(Font font)
		{
			return new Font(font.FontFamily, font.Size * (scaleZoom == 0 ? 1f : scaleZoom), font.Style);
		}

		public void PrintPage(Graphics g, bool clearMargins)
		{
			PrintDataTable table = printedTable;

			// Draws only the rows and columns of the current sub-page, using positions from
			// CalculateLayout.
			for (int i = breakRows[currentSubPageY] + 1; i <= breakRows[currentSubPageY + 1]; i++)
			{
				PrintDataTableRow row = table.Rows[i];

				System.Drawing.Brush backBrush, foreBrush;
				Font font;
				if (row.IsHeader)
				{
					font = AdjustFont(table.HeaderFont);
					backBrush = new SolidBrush(table.HeaderBackgroundColor);
					foreBrush = new SolidBrush(table.HeaderForeColor);
				}
				else
				{
					font = AdjustFont(table.Font);
					// Parity is taken from the row index in printedTable, so header rows count.
					// Even indexes use the EvenRow colours.
					if (i % 2 == 0)
					{
						backBrush = new SolidBrush(table.EvenRowBackgroundColor);
						foreBrush = new SolidBrush(table.EvenRowForeColor);
					}
					else
					{
						backBrush = new SolidBrush(table.BackgroundColor);
						foreBrush = new SolidBrush(table.ForeColor);
					}
				}

				// draw a background
				int firstColumn = breakColumns[currentSubPageX] + 1;
				int lastColumn = breakColumns[currentSubPageX + 1];
				g.FillRectangle(backBrush, new RectangleF(table.Columns[firstColumn].X, row.Y, table.Columns[lastColumn].Right - table.Columns[firstColumn].X, row.CalculatedHeight));

				for (int j = firstColumn; j <= lastColumn; j++)
				{
					PrintDataTableColumn column = table.Columns[j];

					string text = row.Cells[j].Data;
					RectangleF bounds = new RectangleF(column.X, row.Y, column.CalculatedWidth, row.CalculatedHeight);

					if (row.Cells[j].Image != null)
					{
						// The icon is a square of the row's height; the text rectangle shifts
						// right and narrows by the same amount.
						RectangleF iconBounds = new RectangleF(column.X, row.Y, row.CalculatedHeight, row.CalculatedHeight);

						bounds.X += iconBounds.Width;
						bounds.Width -= iconBounds.Width;

						g.DrawImage(row.Cells[j].Image, iconBounds);
					}

					g.DrawString(text, font, foreBrush, bounds);
				}
			}

			if (printTableGrid)
			{
				DrawTableGrid(g);
			}
		}


		/// <summary>
		/// Draws vertical lines at running sums of column widths from the left margin and
		/// horizontal lines at running sums of row heights from the top margin. Each set ends with
		/// a closing line, and the lines reach the end of this sub-page's last row or column.
		/// </summary>
		private void DrawTableGrid(Graphics g)
		{
			using (Pen pen = new Pen(Table.BorderColor))
			{
				float x = Settings.MarginBounds.Left;
				float y = Settings.MarginBounds.Top;

				PrintDataTableRow lastRow = printedTable.Rows[breakRows[currentSubPageY + 1]];
				float lastY = lastRow.Y + lastRow.CalculatedHeight;

				for (int j = breakColumns[currentSubPageX] + 1; j <= breakColumns[currentSubPageX + 1]; j++)
				{
					g.DrawLine(pen, x, y, x, lastY);
					x += printedTable.Columns[j].CalculatedWidth;
				}

				// always draw the final line
				g.DrawLine(pen, x, y, x, lastY);

				y = Settings.MarginBounds.Top;
				float firstX = Settings.MarginBounds.Left;
				PrintDataTableColumn lastColumn = printedTable.Columns[breakColumns[currentSubPageX + 1]];
				float lastX = lastColumn.X + lastColumn.CalculatedWidth;

				for (int i = breakRows[currentSubPageY] + 1; i <= breakRows[currentSubPageY + 1]; i++)
				{
					g.DrawLine(pen, firstX, y, lastX, y);
					y += printedTable.Rows[i].CalculatedHeight;
				}

				// always draw the final line
				g.DrawLine(pen, firstX, y, lastX, y);

				g.DrawRectangle(pen, x, Settings.MarginBounds.Top, lastX - x, lastY - y);
			}
		}

		/// <summary>
		/// Lays the table out on the settings' paper and counts its pages, measured on a bitmap's Graphics:
		/// a preview counts and draws the pages without printing them first.
		/// </summary>
		public void Update()
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				CalculateLayout(g);
				totalPages = CalculatePages(printedTable);
			}
		}

		/// <summary>
		/// Product of the sub-page counts from the last layout; 0 before any layout.
		/// </summary>
		public int GetPageCount()
		{
			return subpagesX * subpagesY;
		}

		/// <summary>
		/// The current sub-page as a metafile, clipped to the margin bounds on a white page-sized
		/// background.
		/// </summary>
		public Metafile GetClippedMetafile()
		{
			Metafile metafile = PrintToMetafile();
			return ClipMetafile(metafile, settings.PageBounds, settings.MarginBounds);
		}

		/// <summary>
		/// Uses the remembered printer when asked to and when one is stored, then stores whichever
		/// printer printed.
		/// </summary>
		public void Print(bool useLastUsedPrinter = true)
		{
			if (useLastUsedPrinter &&
				!string.IsNullOrEmpty(ElleRen.Properties.Settings.Default.LastUsedPrinter))
			{
				printDocument.PrinterSettings.PrinterName = ElleRen.Properties.Settings.Default.LastUsedPrinter;
			}

			printDocument.Print();

			ElleRen.Properties.Settings.Default.LastUsedPrinter = printDocument.PrinterSettings.PrinterName;
		}

		public void PrintWithDialog(System.Windows.Forms.Form parent)
		{
			if (!string.IsNullOrEmpty(ElleRen.Properties.Settings.Default.LastUsedPrinter))
			{
				printDialog.PrinterSettings.PrinterName = ElleRen.Properties.Settings.Default.LastUsedPrinter;
			}
			// Enables the page range that PrintDocument_PrintPage honours through
			// PrintRange.SomePages.
			printDialog.AllowSomePages = true;
			if (printDialog.ShowDialog(parent) == System.Windows.Forms.DialogResult.OK)
			{
				ElleRen.Properties.Settings.Default.LastUsedPrinter = printDialog.PrinterSettings.PrinterName;
				printDocument.Print();

				ElleRen.Properties.Settings.Default.LastUsedPrinter = printDocument.PrinterSettings.PrinterName;
			}
		}

		public PageSettings PageSettings { get { return printDocument.DefaultPageSettings; } }

		public System.Windows.Forms.DialogResult ShowPrintDialog(System.Windows.Forms.Form parent)
		{
			return printDialog.ShowDialog(parent);
		}

		public IPrintRenderer CreateNewInstance()
		{
			return new TablePrintRenderer();
		}

		public PrinterSettings PrinterSettings
		{
			get { return printDocument.PrinterSettings; }
		}

		PrintSettings IPrintRenderer.DefaultSettings
		{
			get
			{
				return settings;
			}
			set
			{
				// The as cast turns any value that is not a TablePrintSettings into null.
				settings = value as TablePrintSettings;
			}
		}

		/// <summary>
		/// Read by PrintPage to decide whether DrawTableGrid runs after the cells.
		/// </summary>
		private bool printTableGrid = true;
		public bool PrintTableGrid
		{
			get { return printTableGrid; }
			set { printTableGrid = value; }
		}

		private bool printTableHeader = true;
		public bool PrintTableHeader
		{
			get { return printTableHeader; }
			set { printTableHeader = value; }
		}
	}
}
