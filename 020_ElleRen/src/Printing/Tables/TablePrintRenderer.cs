using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ElleRen.Printing.Tables {
  /// <summary>
  /// Handles rendering printed tables.
  /// </summary>
  class TablePrintRenderer : IPrintRenderer {

    /// <summary>
    /// Stores the column indices after which pagebreaks occur.
    /// </summary>
    private List<int> breakColumns = new List<int>();

    /// <summary>
    /// Stores the row indices after which pagebreaks occur.
    /// </summary>
    private List<int> breakRows = new List<int>();

    /// <summary>
    /// Packs all user specified settings in a single variable.
    /// </summary>
    private TablePrintSettings settings = new TablePrintSettings();

    /// <summary>
    /// Gets or sets the active print settings.
    /// </summary>
    public TablePrintSettings Settings {
      get {
        return settings;
      }
      set {
        settings = value;
      }
    }

    /// <summary>
    /// Handles actual printing to the printer.
    /// </summary>
    private PrintDocument printDocument = new PrintDocument();

    /// <summary>
    /// Shows the standard windows print dialog.
    /// </summary>
    private PrintDialog printDialog = new PrintDialog();

    /// <summary>
    /// Stores the index of the column which is currently being printed.
    /// </summary>
    int currentColumnIndex;

    /// <summary>
    /// Stores the index of the row which is currently being printed.
    /// </summary>
    int currentRowIndex;

    /// <summary>
    /// Stores the index of the subpage horizontally, which is currently being printed.
    /// </summary>
    int currentSubPageX;

    /// <summary>
    /// Stores the index of the subpage vertically, which is currently being printed.
    /// </summary>
    int currentSubPageY;

    /// <summary>
    /// Stores the number of the page which is currently being printed.
    /// </summary>
    int currentPage;

    /// <summary>
    /// Stores the number of pages in this print task.
    /// </summary>
    int totalPages;

    /// <summary>
    /// Stores the number of subpages, which are needed to print one row.
    /// </summary>
    int subpagesX;

    /// <summary>
    /// Stores the number of subpages, which are needed to print one column.
    /// </summary>
    int subpagesY;

    /// <summary>
    /// Stores the remaining copies to be printed.
    /// </summary>
    int remainingCopies;

    /// <summary>
    /// Gets the document to print in this operation.
    /// </summary>
    public PrintDataTable Table {
      get {
        return settings.Table;
      }
    }

    /// <summary>
    /// Stores the table with all excluded columns already removed.
    /// </summary>
    private PrintDataTable printedTable;

    /// <summary>
    /// Gets or sets whether to print grid lines for the table.
    /// </summary>
    public bool PrintTableGrid {
      get {
        return printTableGrid;
      }
      set {
        printTableGrid = value;
      }
    }
    bool printTableGrid = true;

    /// <summary>
    /// Gets or sets whether the table header should be repeated on every page.
    /// </summary>
    public bool PrintTableHeader {
      get {
        return printTableHeader;
      }
      set {
        printTableHeader = value;
      }
    }
    bool printTableHeader = true;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public TablePrintRenderer() {
      Initialize();
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    private void Initialize() {
      try {
        /* Ensure that the print document knows
         * it's settings object.
         */
        printDialog.Document = printDocument;

        /* Attach the event handlers needed
         * to handle printing.
         */
        printDocument.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
        printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);

        /* Initializes the content bounds.
         * This might need to be adjusted for custom
         * printers.
         */
        Rectangle bounds = printDocument.DefaultPageSettings.Bounds;
        settings.PageBounds = bounds;
        Margins margins = printDocument.DefaultPageSettings.Margins;
        settings.MarginBounds = new Rectangle(bounds.X + margins.Left, bounds.Y + margins.Top, bounds.Width - margins.Left - margins.Right, bounds.Height - margins.Top - margins.Bottom);
      } catch {
      }
    }


    /// <summary>
    /// Handles rendering of individual pages of the print task.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void printDocument_PrintPage(object sender, PrintPageEventArgs e) {
      if (currentPage == 0) {
        CalculateLayout(e.Graphics);
        totalPages = CalculatePages(printedTable);
      }
      /* Account for print range */
      if (printDocument.PrinterSettings.PrintRange == PrintRange.SomePages) {
        if (printDocument.PrinterSettings.FromPage - 1 > currentPage) {
          currentPage = printDocument.PrinterSettings.FromPage - 1;
        }
        if (printDocument.PrinterSettings.ToPage - 1 < currentPage) {
          currentPage = printDocument.PrinterSettings.ToPage - 1;
        }
      }
      if (currentPage >= totalPages) {
        e.HasMorePages = false;
        return;
      }

      /* print the page */
      PrintPage(e.Graphics, true);

      /* advance the subpage indices
       * to the next subpage */
      currentSubPageX++;
      if (currentSubPageX >= subpagesX) {
        currentSubPageX = 0;
        currentSubPageY++;
      }

      /* advance the page index to the next page. */
      currentPage++;

      /* handle multiple copies. */
      if (currentPage < totalPages) {
        e.HasMorePages = true;
      } else {
        remainingCopies--;
        currentPage = 0;
        currentSubPageX = 0;
        currentSubPageY = 0;
        if (remainingCopies >= 1) {
          e.HasMorePages = true;
        }
      }
    }

    /// <summary>
    /// Sets the next page to be printed directly.
    /// </summary>
    public void SetPage(int page) {
      currentPage = page;

      /* make sure the subpage settings
       * are synchronized with the current page
       * preventing wrong layout. */
      currentSubPageX = page % subpagesX;
      currentSubPageY = (int)Math.Floor(((float)page / (float)subpagesX));
    }

    /// <summary>
    /// Calculates the number of pages needed to print the given table.
    /// </summary>
    /// <param name="table"></param>
    /// <returns></returns>
    private int CalculatePages(PrintDataTable table) {

      /* Determine the pages needed */
      breakRows.Clear();
      breakColumns.Clear();
      breakRows.Add(-1);
      for (int i = 0; i < table.Rows.Count; i++) {
        if (table.Rows[i].PageBreakAfter) {
          breakRows.Add(i);
        }
      }
      breakColumns.Add(-1);
      for (int i = 0; i < table.Columns.Count; i++) {
        if (table.Columns[i].PageBreakAfter) {
          breakColumns.Add(i);
        }
      }

      if (table.Rows.Count > 0 && (!table.Rows.Last().PageBreakAfter)) {
        breakRows.Add(table.Rows.Count - 1);
      }
      int yCount = breakRows.Count;
      if (table.Columns.Count > 0 && (!table.Columns.Last().PageBreakAfter)) {
        breakColumns.Add(table.Columns.Count - 1);
      }
      int xCount = breakColumns.Count;

      /* These variables are initially calculated to be used
       * to determine layout issues correctly.
       */
      subpagesX = xCount - 1;
      subpagesY = yCount - 1;
      return subpagesX * subpagesY;
    }

    /// <summary>
    /// Layouts the tables so that it can be printed at a later state.
    /// </summary>
    /// <param name="g"></param>
    private void CalculateLayout(Graphics g) {

      this.printedTable = CreateTableFromIncludedColumns(Table);
      PrintDataTable table = this.printedTable;

      /* pass one calculates width of each column and height of each row,
       * page breaks are anticipated here.
       */
      foreach (var row in table.Rows) {
        row.CalculatedHeight = 0f;
        row.PageBreakAfter = false;
      }
      for (int i = 0; i < table.Columns.Count; i++) {
        var column = table.Columns[i];
        column.CalculatedWidth = 0f;
        column.PageBreakAfter = false;
        foreach (var row in table.Rows) {
          Font font = null;
          if (row.IsHeader) {
            font = table.HeaderFont;
          } else {
            font = table.Font;
          }
          SizeF textSize = g.MeasureString(row.Cells[i].Data, font, this.settings.MarginBounds.Width);
          column.CalculatedWidth = Math.Max(column.CalculatedWidth, textSize.Width);
          row.CalculatedHeight = Math.Max(row.CalculatedHeight, textSize.Height);
        }
      }

      /* Account for images, the width is extended by the largest height of the rows containing an image, only if at least one cell for given column contains an image. */
      for (int i = 0; i < table.Columns.Count; i++) {
        var column = table.Columns[i];
        if (table.Rows.Any(x => x.Cells[i].Image != null)) {
          column.CalculatedWidth += table.Rows.Where(x => x.Cells[i].Image != null).Max(x => x.CalculatedHeight);
        }
      }

      /* pass two calculate the bounds of each row
       * calculating page breaks.
       */
      float currentY = this.Settings.MarginBounds.Top;
      for (int y = 0; y < table.Rows.Count; y++) {
        PrintDataTableRow row = table.Rows[y];
        /* Actually calculate the y for this cell. */
        row.Y = currentY;
        currentY += row.CalculatedHeight;

        /* check whether a page-break is desired or needed by the content,
         * if this is the case, switch to next page
         */
        if (currentY > this.Settings.MarginBounds.Bottom) {
          currentY = this.Settings.MarginBounds.Top;
          table.Rows[y - 1].PageBreakAfter = true;
          row.Y = currentY;
          currentY += row.CalculatedHeight;
        }
      }


      /* pass three calculate the bounds of each column,
       * calulating page breaks again.
       */
      float currentX = this.Settings.MarginBounds.Left;
      PrintDataTableColumn tempColumn = table.Columns.FirstOrDefault();
      for (int x = 0; x < table.Columns.Count; x++) {
        PrintDataTableColumn column = table.Columns[x];
        /* Actually calculate the x for this column. */
        column.X = currentX;
        currentX += column.CalculatedWidth;

        /* check whether a page-break is desired or needed by the content,
         * if this is the case, switch to next page
         */
        if (currentX > this.Settings.MarginBounds.Right) {
          currentX = this.Settings.MarginBounds.Left;
          table.Columns[x - 1].PageBreakAfter = true;
          column.X = currentX;
          currentX += column.CalculatedWidth;
        }
      }
      /* Now the size of the printed table is known, so the backing variable is
       * initialized to this value.
       */
      table.Size = new SizeF(currentX, currentY);
    }

    /// <summary>
    /// Creates a new table with all included columns.
    /// </summary>
    /// <param name="table"></param>
    /// <returns></returns>
    private PrintDataTable CreateTableFromIncludedColumns(PrintDataTable table) {
      if (this.settings.IncludedColumns == null || this.settings.IncludedColumns.Count == 0) {
        return table;
      }
      PrintDataTable result = new PrintDataTable();
      result.CopyStyleFrom(table);
      for (int i = 0; i < this.settings.IncludedColumns.Count; i++) {
        int index = this.settings.IncludedColumns[i];
        result.Columns.Add(table.Columns[index]);
      }
      for (int y = 0; y < table.Rows.Count; y++) {
        PrintDataTableRow row = new PrintDataTableRow();
        PrintDataTableRow rowBase = table.Rows[y];
        row.IsHeader = rowBase.IsHeader;
        row.Height = rowBase.Height;
        for (int i = 0; i < this.settings.IncludedColumns.Count; i++) {
          int index = this.settings.IncludedColumns[i];
          row.Cells.Add(rowBase.Cells[index]);
        }
        result.Rows.Add(row);
      }
      return result;
    }

    /// <summary>
    /// Initializes data needed for printing.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void printDocument_BeginPrint(object sender, PrintEventArgs e) {
      remainingCopies = printDocument.PrinterSettings.Copies;
      currentPage = 0;
      totalPages = GetPageCount();
    }

    /// <summary>
    /// Clips the provided <paramref name="target"/> to the bounds <paramref name="clipBounds"/>, relative to the bounds given in <paramref name="pageBounds"/>.
    /// </summary>
    /// <param name="target"></param>
    /// <param name="pageBounds"></param>
    /// <param name="clipBounds"></param>
    /// <returns></returns>
    private Metafile ClipMetafile(Metafile target, Rectangle pageBounds, Rectangle clipBounds) {
      Graphics dummyGraphics = new Form().CreateGraphics();
      IntPtr hdcDummyGraphics = dummyGraphics.GetHdc();
      var backingStream = new System.IO.MemoryStream();
      Metafile metafile = new Metafile(backingStream, hdcDummyGraphics, pageBounds, MetafileFrameUnit.Pixel, EmfType.EmfPlusOnly);
      Graphics graphics = Graphics.FromImage(metafile);
      GraphicsUnit unit = GraphicsUnit.Pixel;
      RectangleF bounds = target.GetBounds(ref unit);
      /* the table might scale beyond page bounds,
       * so apply a solid white backing whilst the
       * clipping is applied. */
      graphics.FillRectangle(Brushes.White, pageBounds);
      graphics.SetClip(clipBounds, System.Drawing.Drawing2D.CombineMode.Replace);
      graphics.DrawImage(target, bounds);
      graphics.Clip = new Region();
      graphics.Dispose();
      metafile.Dispose();
      dummyGraphics.ReleaseHdc(hdcDummyGraphics);
      dummyGraphics.Dispose();
      return (Metafile)Metafile.FromStream(new System.IO.MemoryStream(backingStream.GetBuffer()));
    }

    /// <summary>
    /// Renders the entire table to an intermediate metafile,
    /// so that it can be further manipulated later.
    /// </summary>
    /// <returns></returns>
    private Metafile PrintToMetafile() {
      Graphics dummyGraphics = new Form().CreateGraphics();
      IntPtr hdcDummyGraphics = dummyGraphics.GetHdc();
      var backingStream = new System.IO.MemoryStream();
      Metafile metafile = new Metafile(backingStream, hdcDummyGraphics);
      Graphics graphics = Graphics.FromImage(metafile);
      this.CalculateLayout(graphics);
      this.totalPages = this.CalculatePages(this.printedTable);
      this.PrintPage(graphics, false);
      graphics.Dispose();
      metafile.Dispose();
      dummyGraphics.ReleaseHdc(hdcDummyGraphics);
      dummyGraphics.Dispose();
      return (Metafile)Metafile.FromStream(new System.IO.MemoryStream(backingStream.GetBuffer()));
    }

    /// <summary>
    /// Prints a page wth the supplied graphics.
    /// </summary>
    /// <param name="g"></param>
    /// <param name="clearMargins">When this setting is set to <c>true</c>, any potential overdraw for the current page will be clipped to the page size.</param>
    public void PrintPage(Graphics g, bool clearMargins) {
      PrintDataTable table = printedTable;


      for (int y = breakRows[currentSubPageY] + 1; y <= breakRows[currentSubPageY + 1]; y++) {
        PrintDataTableRow row = table.Rows[y];
        Brush backgroundBrush;
        Font font;
        if (row.IsHeader) {
          font = table.HeaderFont;
          backgroundBrush = new SolidBrush(table.HeaderBackgroundColor);
        } else {
          font = table.Font;
          if (y % 2 == 0) {
            backgroundBrush = new SolidBrush(table.EvenRowColor);
          } else {
            backgroundBrush = new SolidBrush(table.BackgroundColor);
          }
        }
        int startIndex = breakColumns[currentSubPageX] + 1;
        int endIndex = breakColumns[currentSubPageX + 1];
        g.FillRectangle(backgroundBrush, new RectangleF(table.Columns[startIndex].X, row.Y, table.Columns[endIndex].Right - table.Columns[startIndex].X, row.CalculatedHeight));
        for (int x = startIndex; x <= endIndex; x++) {
          PrintDataTableColumn column = table.Columns[x];
          string content = row.Cells[x].Data;

          RectangleF red = new RectangleF(column.X, row.Y, column.CalculatedWidth, row.CalculatedHeight);

          /* Handle an image, in this case a square with the row height is used for the image */
          if (row.Cells[x].Image != null) {
            RectangleF image = new RectangleF(column.X, row.Y, row.CalculatedHeight, row.CalculatedHeight);
            red.X += image.Width;
            red.Width -= image.Width;
            g.DrawImage(row.Cells[x].Image, image);
          }

          g.DrawString(content, font, Brushes.Black, red);
        }
      }
      if (this.printTableGrid) {
        this.DrawTableGrid(g);
      }
    }

    /// <summary>
    /// Draws a grid around the actual table.
    /// </summary>
    /// <param name="g"></param>
    private void DrawTableGrid(Graphics g) {
      float left = this.Settings.MarginBounds.Left;
      float top = this.Settings.MarginBounds.Top;
      PrintDataTableRow lastRow = this.printedTable.Rows[this.breakRows[this.currentSubPageY + 1]];
      float bottom = lastRow.Y + lastRow.CalculatedHeight;
      for (int x = this.breakColumns[this.currentSubPageX] + 1; x <= this.breakColumns[this.currentSubPageX + 1]; x++) {
        g.DrawLine(Pens.Black, left, top, left, bottom);
        left += this.printedTable.Columns[x].CalculatedWidth;
      }
      g.DrawLine(Pens.Black, left, top, left, bottom);

      /* horizontal lines */
      top = this.Settings.MarginBounds.Top;
      left = this.Settings.MarginBounds.Left;
      PrintDataTableColumn lastColumn = this.printedTable.Columns[this.breakColumns[this.currentSubPageX + 1]];
      float right = lastColumn.X + lastColumn.CalculatedWidth;
      for (int y = this.breakRows[this.currentSubPageY] + 1; y <= this.breakRows[this.currentSubPageY + 1]; y++) {
        g.DrawLine(Pens.Black, left, top, right, top);
        top += this.printedTable.Rows[y].CalculatedHeight;
      }
      g.DrawLine(Pens.Black, left, top, right, top);
    }

    /// <summary>
    /// Retrieves the number of pages needed to print the table.
    /// </summary>
    /// <returns></returns>
    public int GetPageCount() {
      return subpagesX * subpagesY;
    }

    /// <summary>
    /// Gets a metafile object that is clipped to the provided settings.
    /// </summary>
    /// <returns></returns>
    public Metafile GetClippedMetafile() {
      var metafile = this.PrintToMetafile();
      var result = this.ClipMetafile(metafile, this.settings.PageBounds, this.settings.MarginBounds);
      return result;
    }

    /// <summary>
    /// Issues the actual printing task.
    /// </summary>
    public void Print(bool useLastUsedPrinter = true) {
      // set printer if possible
      if (useLastUsedPrinter && !string.IsNullOrEmpty(Properties.Settings.Default.LastUsedPrinter)) {
        printDocument.PrinterSettings.PrinterName = Properties.Settings.Default.LastUsedPrinter;
      }
      printDocument.Print();
      Properties.Settings.Default.LastUsedPrinter = PrinterSettings.PrinterName;
    }

    /// <summary>
    /// Issues the actual printing task with showing a print dialog.
    /// </summary>
    public void PrintWithDialog(Form parent) {
      if (!string.IsNullOrEmpty(Properties.Settings.Default.LastUsedPrinter)) {
        printDialog.PrinterSettings.PrinterName = Properties.Settings.Default.LastUsedPrinter;
      }
      printDialog.AllowSomePages = true;
      switch (printDialog.ShowDialog(parent)) {
        case DialogResult.OK:
          Properties.Settings.Default.LastUsedPrinter = printDialog.PrinterSettings.PrinterName;
          printDocument.Print();
          Properties.Settings.Default.LastUsedPrinter = PrinterSettings.PrinterName;
          break;
      }
    }

    /// <summary>
    /// Gets the default printing settings to specify the page layout for printing of the diagrams.
    /// </summary>
    public PageSettings PageSettings {
      get {
        return printDocument.DefaultPageSettings;
      }
    }

    /// <summary>
    /// Shows the standard windows print dialog for further document / layout settings.
    /// </summary>
    /// <returns></returns>
    public DialogResult ShowPrintDialog(Form parent) {
      return printDialog.ShowDialog(parent);
    }

    /// <summary>
    /// Creates a new instance of this print renderer.
    /// </summary>
    /// <returns></returns>
    public IPrintRenderer CreateNewInstance() {
      return new TablePrintRenderer();
    }

    /// <summary>
    /// Gets the printer settings for this instance.
    /// </summary>
    public PrinterSettings PrinterSettings {
      get {
        return this.printDocument.PrinterSettings;
      }
    }

    /// <see cref="IPrintRenderer"/>
    PrintSettings IPrintRenderer.Settings {
      get {
        return this.settings;
      }
      set {
        this.settings = value as TablePrintSettings;
      }
    }
  }
}
