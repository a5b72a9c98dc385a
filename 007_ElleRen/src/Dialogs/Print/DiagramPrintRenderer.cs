/*
 * Prints a list of diagrams through a WinForms PrintDocument, splitting each diagram into one page
 * or a grid of tiles. Each print run starts in BeginPrint, which builds an index mapping each page
 * number to a diagram and a tile position. The QueryPageSettings and PrintPage handlers then share
 * the currentPage counter to look up that index. For each page, SetPage copies the tile into
 * fields (and, in single-page mode, resizes the paper), and PrintPage draws that tile with a
 * DiagramDrawer, then whites out the margins. The metafile helpers render the current page to an
 * in-memory EMF clipped to its margins, for callers that want an image rather than a printout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using GarreTix.Common.Geometry;
using GarreTix.Localization;
using ElleRen.Printing;
using ElleRen.Printing.Diagrams;

using AppSettings = ElleRen.Properties.Settings;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using LengthUnit = ElleRen.Core.Projecting.LengthUnit;

namespace ElleRen.Dialogs.Print
{
  public class DiagramPrintRenderer : IPrintRenderer
  {
    #region Public members

    /// <summary>
    /// Resolution handed to DiagramDrawer and to the unit conversion of diagram sizes into inches.
    /// </summary>
    public int Dpi { get; set; } = 96;

    public PrintSettings CurrentPageSettings { get { return currentPageSettings; } }
    public DiagramPrintSettings DefaultSettings
    {
      get { return defaultSettings; }
      // Setting the defaults fixes their margins and rebuilds the page index at once, so the page
      // count matches the new settings.
      set
      {
        defaultSettings = value;
        defaultSettings.FixMargins();
        Update();
      }
    }
    public float ScaleZoom
    {
      get { return scaleZoom; }
      set { scaleZoom = value; }
    }

    #endregion

    #region Private members
    /// <summary>
    /// Tile of the page being drawn, copied from the index by SetPage and read by PrintPage and
    /// GetDrawArea.
    /// </summary>
    private int currentDiagramIndex = 0;
    private int currentSubPageX = 0;
    private int currentSubPageY = 0;
    private int currentSubPagesX = 0;
    private int currentSubPagesY = 0;
    /// <summary>
    /// Zero-based key into printIndex, shared by QueryPageSettings and PrintPage and advanced after
    /// each printed page.
    /// </summary>
    private int currentPage = 0;
    private int totalPages = 0;
    /// <summary>
    /// Set from the printer's copy count at BeginPrint and lowered by one each time the last page
    /// has been printed.
    /// </summary>
    private int remainingCopies = 0;
    private DiagramPrintSettings currentPageSettings = new DiagramPrintSettings();
    private DiagramPrintSettings defaultSettings = new DiagramPrintSettings();
    /// <summary>
    /// Once true, GetPageCount stops rebuilding the index and returns the stored one's count.
    /// </summary>
    private bool printIndexGenerated = false;
    /// <summary>
    /// Keys run 0, 1, 2 and so on without gaps, one per printed page.
    /// </summary>
    private Dictionary<int, PrintCoordinates> printIndex = new Dictionary<int, PrintCoordinates>();
    /// <summary>
    /// Paper geometry that GetMarginArea uses when testing tiles for elements; first captured in
    /// GeneratePrintIndex and refreshed after every SetPage.
    /// </summary>
    private Rectangle defaultPaperBounds;
    private Margins defaultPageMargins;
    private PrintDocument printDocument = new PrintDocument();
    private PrintDialog printDialog = new PrintDialog();
    private float scaleZoom = 1f;

    #endregion

    public DiagramPrintRenderer()
    {
      Initialize();
    }

    #region Public methods
    #region Public initialization
    /// <summary>
    /// Linking the dialog to the document makes the choices made in the dialog apply to the
    /// printout; an invalid default printer is replaced before the handlers are attached.
    /// </summary>
    private void Initialize()
    {
      try
      {
        printDialog.Document = printDocument;
        FixPrinterSettings(printDocument.DefaultPageSettings.PrinterSettings);

        printDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);
        printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
        printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(PrintDocument_QueryPageSettings);
      }
      catch { }
    }

    /// <summary>
    /// The settings object is changed in place and returned. When it is invalid, each installed
    /// printer name is tried in turn and the first valid one is kept; if none is valid, it keeps
    /// the last name tried. Any exception yields a new default PrinterSettings.
    /// </summary>
    public static PrinterSettings FixPrinterSettings(PrinterSettings printerSettings)
    {
      try
      {
        if (!printerSettings.IsValid)
        {
          foreach (string printerName in PrinterSettings.InstalledPrinters)
          {
            printerSettings.PrinterName = printerName;
            if (printerSettings.IsValid) return printerSettings;
          }
        }
        return printerSettings;
      }
      catch
      {
        return new PrinterSettings();
      }
    }

    private void PrintDocument_QueryPageSettings(Object sender, QueryPageSettingsEventArgs e)
    {
      // Runs before each PrintPage call and supplies paper and orientation for the page at the
      // current counter.
      e.PageSettings = GetPageSettings(currentPage);
    }

    private PageSettings GetPageSettings(int currentPage)
    {
      // A page past the end of the index gives no settings.
      if (currentPage >= printIndex.Count) return null;

      // Working on a clone keeps the paper size and orientation chosen below off the document's
      // defaults.
      PageSettings pageSettings = (PageSettings)printDocument.DefaultPageSettings.Clone();

      PrintCoordinates page = printIndex[currentPage];
      DiagramSize diagramSize = defaultSettings.PrintedDiagrams[page.DiagramIndex].Size;

      currentPageSettings = new DiagramPrintSettings(defaultSettings);
      if (HasOwnPaper(diagramSize))
      {
        // Sizes are converted to inches and then to hundredths of an inch, the unit of PaperSize;
        // a side of 8.27 inches becomes 827.
        int paperWidth = ConvertInchLengthForPrint(diagramSize.Unit.ConvertTo(LengthUnit.Inch, (decimal)diagramSize.Width, Dpi));
        int paperHeight = ConvertInchLengthForPrint(diagramSize.Unit.ConvertTo(LengthUnit.Inch, (decimal)diagramSize.Height, Dpi));

        // Each known paper is scored by multiplying its width error by its height error, in both
        // orientations, and the lowest score wins. For a target of 827 by 1169, a paper of exactly
        // that size scores 0. A paper that matches in a single side also scores 0. With no paper
        // sizes, the result is null.
        PaperSize bestPaperSize = PrintUtils.GetPaperSizes()
            .OrderBy(x => Math.Min(Math.Abs(x.Width - paperWidth) * Math.Abs(x.Height - paperHeight), Math.Abs(x.Width - paperHeight) * Math.Abs(x.Height - paperWidth)))
            .FirstOrDefault();

        pageSettings.PaperSize = bestPaperSize;
        // Orientation follows the diagram: wider than tall gives landscape.
        pageSettings.Landscape = paperWidth > paperHeight;

        // Bounds and margins are read from the document's default page settings, which SetPage
        // resizes in single-page mode.
        Rectangle paperBounds = PrintUtils.GetPaperBounds(printDocument.DefaultPageSettings);

        currentPageSettings.PageBounds = paperBounds;

        Margins defaultMargins = printDocument.DefaultPageSettings.Margins;

        // The margin rectangle is the paper shrunk by each margin: paper (0, 0, 827, 1169) with
        // margins of 100 gives (100, 100, 627, 969).
        Rectangle marginBounds = new Rectangle(paperBounds.X + defaultMargins.Left, paperBounds.Y + defaultMargins.Top,
            paperBounds.Width - defaultMargins.Left - defaultMargins.Right, paperBounds.Height - defaultMargins.Top - defaultMargins.Bottom);

        currentPageSettings.MarginBounds = marginBounds;
        currentPageSettings.FixMargins();

        // Written back to the defaults so later pages start from the same geometry.
        defaultSettings.PageBounds = paperBounds;
        defaultSettings.MarginBounds = marginBounds;
      }

      return pageSettings;
    }
    #endregion

    #region PrintDocument init
    private void PrintDocument_PrintPage(Object sender, PrintPageEventArgs e)
    {
      // The dialog's range is 1-based, so the counter is clamped to FromPage - 1 through ToPage -
      // 1; with From 3 and To 5, a counter of 0 jumps to 2.
      if (printDocument.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages)
      {
        // some pages only will be printed ...
        if (printDocument.PrinterSettings.FromPage - 1 > currentPage) currentPage = printDocument.PrinterSettings.FromPage - 1;
        if (printDocument.PrinterSettings.ToPage - 1 < currentPage) currentPage = printDocument.PrinterSettings.ToPage - 1;
      }

      // This also ends the job at once when the index is empty.
      if (currentPage >= totalPages)
      {// if no more pages ...
        e.HasMorePages = false;

      }
      else
      {// if pate exists ...
        SetPage(currentPage);
        // Under Mono the page goes through a bitmap (see PrintPageAsPicture); elsewhere it is
        // drawn straight onto the printer with the margins cleared.
        if (GarreTix.Common.Utils.Framework.IsRunningOnMono())
          PrintPageAsPicture(e.Graphics);
        else
          PrintPage(e.Graphics, true);

        // After the last page, the counter wraps to 0 and one copy is used up. With 3 pages and 2
        // copies, pages 0 to 2 print, one copy remains so more pages follow, and pages 0 to 2
        // print again before the job stops.
        currentPage += 1;
        if (currentPage < totalPages)
        {// if there are more pages ...
          e.HasMorePages = true;
        }
        else
        {// if there are no more pages ... print amount of need copies ...
          remainingCopies -= 1;
          currentPage = 0;
          if (remainingCopies >= 1)
          {
            e.HasMorePages = true;
          }
        }
      }
    }

    /// <summary>
    /// Each print job starts from page 0 with a freshly built index, so changes made since the last
    /// Update are included.
    /// </summary>
    private void PrintDocument_BeginPrint(Object sender, PrintEventArgs e)
    {
      remainingCopies = printDocument.PrinterSettings.Copies;
      currentPage = 0;

      printIndex = GeneratePrintIndex();
      totalPages = GetPageCount();
    }

    /// <summary>
    /// Builds the page index for the current paging mode, numbering pages diagram by diagram.
    /// Within a grid, rows run top to bottom and tiles run left to right.
    /// </summary>
    private Dictionary<int, PrintCoordinates> GeneratePrintIndex()
    {
      // The paper geometry is captured only the first time; afterwards SetPage keeps it current.
      if (defaultPageMargins == null)
      {
        defaultPaperBounds = PrintUtils.GetPaperBounds(printDocument.DefaultPageSettings);
        defaultPageMargins = printDocument.DefaultPageSettings.Margins;
      }

      printIndexGenerated = true;
      // One page per diagram. Diagrams without elements are skipped unless IncludeEmptyPages is
      // set, but diagramIndex still counts them so it stays a valid index into PrintedDiagrams:
      // with diagrams A (empty) and B, page 0 refers to diagram 1.
      if (defaultSettings.PagingMode == PrintPagingMode.SinglePage)
      {
        Dictionary<int, PrintCoordinates> result = new Dictionary<int, PrintCoordinates>();
        int diagramIndex = 0;
        int pageIndex = 0;
        foreach (Diagram diagram in defaultSettings.PrintedDiagrams)
        {
          if (defaultSettings.IncludeEmptyPages || diagram.ElementCount > 0)
          {
            result.Add(pageIndex, new PrintCoordinates(diagramIndex, 0, 0, 1, 1));
            pageIndex++;
          }
          diagramIndex++;
        }
        return result;
      }
      else if (defaultSettings.PagingMode == PrintPagingMode.CustomMultiplePages)
      {
        Dictionary<int, PrintCoordinates> result = new Dictionary<int, PrintCoordinates>();
        int pageIndex = 0;
        int diagramIndex = 0;
        foreach (Diagram diagram in defaultSettings.PrintedDiagrams)
        {
          // Every diagram is cut into the same user-chosen grid of SubPagesX by SubPagesY tiles.
          for (int subPageY = 0; subPageY < defaultSettings.SubPagesY; subPageY++)
          {
            for (int subPageX = 0; subPageX < defaultSettings.SubPagesX; subPageX++)
            {
              if (defaultSettings.IncludeEmptyPages)
              {
                result.Add(pageIndex, new PrintCoordinates(diagramIndex, subPageX, subPageY, defaultSettings.SubPagesX, defaultSettings.SubPagesY));
                pageIndex++;
              }
              else
              {
                float zoom;
                // The tile is turned into diagram coordinates so it can be tested against the
                // elements; the zoom is not needed here.
                Rectangle printArea = GetMarginArea(diagram, subPageX, subPageY, defaultSettings.SubPagesX, defaultSettings.SubPagesY, out zoom);
                if (diagram.IntersectsAnyElement(printArea))
                {
                  result.Add(pageIndex, new PrintCoordinates(diagramIndex, subPageX, subPageY, defaultSettings.SubPagesX, defaultSettings.SubPagesY));
                  pageIndex++;
                }
              }
            }
          }
          diagramIndex++;
        }
        return result;
      }
      else
      {
        Dictionary<int, PrintCoordinates> result = new Dictionary<int, PrintCoordinates>();
        int pageIndex = 0;
        int diagramIndex = 0;

        foreach (Diagram diagram in defaultSettings.PrintedDiagrams)
        {
          // Otherwise the grid size comes from the diagram's own page size, and a tile is kept
          // only when it holds an element or empty pages are wanted.
          Point point = GetDiagramPages(diagram);
          for (int subPageY = 0; subPageY < point.Y; subPageY++)
          {
            for (int subPageX = 0; subPageX < point.X; subPageX++)
            {
              if (defaultSettings.IncludeEmptyPages)
              {
                result.Add(pageIndex, new PrintCoordinates(diagramIndex, subPageX, subPageY, point.X, point.Y));
                pageIndex++;
              }
              else
              {
                float zoom;
                Rectangle printArea = GetMarginArea(diagram, subPageX, subPageY, point.X, point.Y, out zoom);
                if (diagram.IntersectsAnyElement(printArea))
                {
                  result.Add(pageIndex, new PrintCoordinates(diagramIndex, subPageX, subPageY, point.X, point.Y));
                  pageIndex++;
                }
              }
            }
          }

          diagramIndex++;
        }

        return result;
      }
    }

    private Point GetDiagramPages(Diagram diagram)
    {
      // Only fixed-size diagrams are tiled; every other size, and a diagram of no page
      // (DiagramSize.Empty, a new diagram's), prints as a single 1 x 1 page.
      if (diagram.Size == null || diagram.Size.Type != DiagramSizeType.Fixed || diagram.Size.Width <= 0 || diagram.Size.Height <= 0)
      {
        return new Point(1, 1);
      }

      // The page size is measured at the project's default resolution, not at the renderer's Dpi.
      int dpi = diagram.Project.DefaultDpi;

      int width = diagram.Size.GetWidthInPixels(dpi);
      int height = diagram.Size.GetHeightInPixels(dpi);

      Rectangle area = diagram.GetBounds(false, true);

      // Tiles are counted by rounding up: a page of 800 by 600 pixels over bounds of 1700 by 500
      // gives ceil(2.125) = 3 by ceil(0.83) = 1.
      int subPageCountX = (int)Math.Ceiling(area.Width / (float)width);
      int subPageCountY = (int)Math.Ceiling(area.Height / (float)height);

      return new Point(subPageCountX, subPageCountY);
    }
    #endregion

    #region Metafile generator
    /// <summary>
    /// Re-records a metafile onto a page-sized EMF+ canvas with a white background and a clip, so
    /// only what lies inside clipBounds is kept. A 1 by 1 bitmap's device context serves as the
    /// reference device. The recording metafile is disposed before its stream is read, so the
    /// recording is complete when the buffer is reloaded. The second stream stays open because
    /// Image.FromStream needs it for the image's lifetime.
    /// </summary>
    private Metafile ClipMetafile(Metafile target, Rectangle pageBounds, Rectangle clipBounds)
    {
      using (Bitmap bitmap = new Bitmap(1, 1))
      {
        using (Graphics screen = Graphics.FromImage(bitmap))
        {
          IntPtr targetHdc = screen.GetHdc();
          MemoryStream stream = new MemoryStream();
          Metafile metafile = new Metafile(stream, targetHdc, pageBounds, MetafileFrameUnit.Pixel, EmfType.EmfPlusOnly);
          Graphics dest = Graphics.FromImage(metafile);
          GraphicsUnit pixel = GraphicsUnit.Pixel;
          RectangleF dr = target.GetBounds(ref pixel);
          dest.FillRectangle(Brushes.White, pageBounds);
          dest.SetClip(clipBounds, CombineMode.Replace);
          dest.DrawImage(target, dr);
          dest.Clip = new Region();
          dest.Dispose();
          metafile.Dispose();
          screen.ReleaseHdc(targetHdc);
          screen.Dispose();
          MemoryStream stream2 = new MemoryStream(stream.GetBuffer());
          Metafile result = (Metafile)Image.FromStream(stream2);

          return result;
        }
      }
    }

    /// <summary>
    /// Records the current page into a metafile without clearing the margins; ClipMetafile then
    /// trims to the margins instead.
    /// </summary>
    private Metafile PrintToMetafile()
    {
      using (Bitmap bitmap = new Bitmap(1, 1))
      {
        using (Graphics screen = Graphics.FromImage(bitmap))
        {
          IntPtr targetHdc = screen.GetHdc();
          MemoryStream stream = new MemoryStream();
          Metafile metafile = new Metafile(stream, targetHdc);
          Graphics dest = Graphics.FromImage(metafile);
          PrintPage(dest, false);
          dest.Dispose();
          metafile.Dispose();
          screen.ReleaseHdc(targetHdc);
          screen.Dispose();
          MemoryStream stream2 = new MemoryStream(stream.GetBuffer());
          Metafile result = (Metafile)Image.FromStream(stream2);

          return result;
        }
      }
    }
    #endregion

    #region Page setting changer
    /// <summary>
    /// An index not in the map is ignored, and the previous page's fields stay in effect.
    /// </summary>
    public void SetPage(int index)
    {
      if (printIndex.Count == 0 || !printIndex.ContainsKey(index)) return;

      PrintCoordinates page = printIndex[index];

      currentDiagramIndex = page.DiagramIndex;
      currentSubPageX = page.PageX;
      currentSubPageY = page.PageY;
      currentSubPagesX = page.TotalSubPagesX;
      currentSubPagesY = page.TotalSubPagesY;

      DiagramSize diagramSize = defaultSettings.PrintedDiagrams[page.DiagramIndex].Size;
      // Page settings are rebuilt from the defaults for every page, so one page's bounds never
      // carry over on their own.
      currentPageSettings = new DiagramPrintSettings(defaultSettings);

      // Only single-page mode resizes the paper to the diagram's page, where it has one. Tiled
      // modes, and a diagram of no page, keep the default paper and margins.
      if (defaultSettings.PagingMode == PrintPagingMode.SinglePage && HasOwnPaper(diagramSize))
      {
        // This changes the document's own default page settings, so the custom paper size stays in
        // place for later pages and for the geometry read below.
        printDocument.DefaultPageSettings.PaperSize = new PaperSize();
        printDocument.DefaultPageSettings.PaperSize.Width = ConvertInchLengthForPrint(diagramSize.Unit.ConvertTo(LengthUnit.Inch, (decimal)diagramSize.Width, Dpi));
        printDocument.DefaultPageSettings.PaperSize.Height = ConvertInchLengthForPrint(diagramSize.Unit.ConvertTo(LengthUnit.Inch, (decimal)diagramSize.Height, Dpi));
        printDocument.DefaultPageSettings.Margins = defaultSettings.GetMargins();

        Rectangle paperBounds = PrintUtils.GetPaperBounds(printDocument.DefaultPageSettings);

        currentPageSettings.PageBounds = paperBounds;

        Margins defaultMargins = printDocument.DefaultPageSettings.Margins;

        Rectangle marginBounds = new Rectangle(paperBounds.X + defaultMargins.Left, paperBounds.Y + defaultMargins.Top,
            paperBounds.Width - defaultMargins.Left - defaultMargins.Right, paperBounds.Height - defaultMargins.Top - defaultMargins.Bottom);

        currentPageSettings.MarginBounds = marginBounds;
        currentPageSettings.FixMargins();

        defaultSettings.PageBounds = paperBounds;
        defaultSettings.MarginBounds = marginBounds;
      }
      else
      {
        // Tiled pages and diagrams without their own page reuse the bounds last stored in the
        // defaults.
        currentPageSettings.PageBounds = defaultSettings.PageBounds;
        currentPageSettings.MarginBounds = defaultSettings.MarginBounds;
        
      }

      // Keeps GetMarginArea working on the paper that is actually in use.
      defaultPaperBounds = PrintUtils.GetPaperBounds(printDocument.DefaultPageSettings);
      defaultPageMargins = printDocument.DefaultPageSettings.Margins;
    }

    /// <summary>Whether the diagram's size is a page of its own (fixed or the printer's) with a size; a new diagram has none.</summary>
    private static bool HasOwnPaper(DiagramSize diagramSize)
    {
      return diagramSize != null && (diagramSize.Type == DiagramSizeType.Fixed || diagramSize.Type == DiagramSizeType.Printer) && diagramSize.Width > 0 && diagramSize.Height > 0;
    }

    /// <summary>
    /// Turns inches into hundredths of an inch, rounded to the nearest whole: 8.27 becomes 827.
    /// </summary>
    private int ConvertInchLengthForPrint(decimal value)
    {
      return (int)Math.Round((float)value * 100);
    }
    #endregion

    #region Print commands
    public void PrintPage(Graphics g, bool clearMargins)
    {
      // An index outside the printed diagrams draws nothing.
      if ((currentDiagramIndex < 0) || (currentDiagramIndex >= currentPageSettings.PrintedDiagrams.Count)) return;

      Diagram diagram = currentPageSettings.PrintedDiagrams[currentDiagramIndex];
      if (diagram != null)
      {
        using (DiagramDrawer drawer = new DiagramDrawer(g, false, Dpi))
        {
          drawer.AllowSimplifiedRendering = false;
          drawer.ShadeLineWithWidthLessThanOne = false;
          drawer.RelationshipRenderingOrder = AppSettings.Default.RelationshipRenderingOrder;

          float marginZoomMin;
          float marginZoomMax;
          // The smaller of the two fit factors is the zoom, so the diagram keeps its aspect ratio
          // and the grid fits in both directions.
          drawer.DrawArea = GetDrawArea(diagram, currentSubPageX, currentSubPageY, out marginZoomMin, out marginZoomMax);
          drawer.SetPrintZoom(marginZoomMin);

          // The drawing rectangle, on the page, starts at the page's corner and is made as large as
          // the drawer allows. What actually shows is limited by DrawArea and the zoom.
          Rectangle drawingBounds = new Rectangle(0, 0, DiagramDrawer.MaximalDimension, DiagramDrawer.MaximalDimension);
          drawer.Draw(diagram, drawingBounds);
          // White strips cover the four bands outside MarginBounds, hiding anything the drawer put
          // there. Each strip stops about a unit short of the margin rectangle.
          if (clearMargins)
          {
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, currentPageSettings.PageBounds.Width, currentPageSettings.MarginBounds.Top - 1));
            g.FillRectangle(Brushes.White, new Rectangle(0, currentPageSettings.MarginBounds.Bottom + 1,
                currentPageSettings.PageBounds.Width - 1, currentPageSettings.PageBounds.Height - currentPageSettings.MarginBounds.Bottom));
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, currentPageSettings.MarginBounds.Left - 1, currentPageSettings.PageBounds.Height));
            g.FillRectangle(Brushes.White, new Rectangle(currentPageSettings.MarginBounds.Right + 1, 0,
                currentPageSettings.PageBounds.Width - currentPageSettings.MarginBounds.Right, currentPageSettings.PageBounds.Height));
          }
        }
      }
    }

    /// <summary>
    /// Mono's printer surface (libgdiplus writing PostScript) moves text drawn in a layout
    /// rectangle off its place, where its clip hides it; the page is drawn as the preview draws
    /// it, on a picture at the printer's resolution, and the picture is printed.
    /// </summary>
    private void PrintPageAsPicture(Graphics g)
    {
      // The bitmap has one pixel per printer dot, and never fewer than one pixel per hundredth of
      // an inch: at 600 dpi the scale is 6, so a page of 827 by 1169 becomes 4962 by 7014 pixels.
      // It is then drawn back at the page size.
      float scale = Math.Max(1f, g.DpiX / 100f);
      Rectangle bounds = currentPageSettings.PageBounds;
      using (Bitmap page = new Bitmap(Math.Max(1, (int)(bounds.Width * scale)), Math.Max(1, (int)(bounds.Height * scale))))
      {
        // 100 dpi: a point of the fonts is as many pixels as hundredths of an inch on the printer
        page.SetResolution(100, 100);
        using (Graphics pageGraphics = Graphics.FromImage(page))
        {
          pageGraphics.Clear(Color.White);
          pageGraphics.ScaleTransform(scale, scale);
          PrintPage(pageGraphics, true);
        }
        g.DrawImage(page, new Rectangle(0, 0, bounds.Width, bounds.Height));
      }
    }

    /// <summary>
    /// Tiled modes fit the used bounds; single-page mode fits the whole bounds. The zoom is the
    /// margin size times the tile count over the diagram size. Take margins of 627 by 969 at (100,
    /// 100), 2 by 1 tiles and a diagram of 1000 by 800 at the origin. The zoom is min(1.254,
    /// 1.21125) = 1.21125, and tile 1 starts at x = 0 + 627 - 100 = 527, which places it inside the
    /// margins.
    /// </summary>
    private Rectangle GetDrawArea(Diagram diagram, int currentSubPageX, int currentSubPageY, out float marginZoomMin,
        out float marginZoomMax)
    {
      Rectangle imageBounds = (currentPageSettings.PagingMode != PrintPagingMode.SinglePage) ?
          diagram.GetUsedBounds(false, true) : Rectangle.Ceiling(diagram.GetBounds());

      Size size = imageBounds.Size;
      float marginZoomX = currentPageSettings.MarginBounds.Width * currentSubPagesX / (float)size.Width;
      float marginZoomY = currentPageSettings.MarginBounds.Height * currentSubPagesY / (float)size.Height;
      marginZoomMin = Math.Min(marginZoomX, marginZoomY);
      marginZoomMax = Math.Max(marginZoomX, marginZoomY);

      int x = (int)(imageBounds.Left * marginZoomMin + currentPageSettings.MarginBounds.Width * currentSubPageX) - currentPageSettings.MarginBounds.X;
      int y = (int)(imageBounds.Top * marginZoomMin + currentPageSettings.MarginBounds.Height * currentSubPageY) - currentPageSettings.MarginBounds.Y;

      return new Rectangle(x, y, currentPageSettings.MarginBounds.Width, currentPageSettings.MarginBounds.Height);
    }

    /// <summary>
    /// Repeats the GetDrawArea arithmetic on the stored default paper and the full bounds, but
    /// without the margin offset, and divides the result back by the zoom. With the numbers above,
    /// tile 1 becomes about (518, 0, 518, 800) in diagram units.
    /// </summary>
    private Rectangle GetMarginArea(Diagram diagram, int currentSubPageX, int currentSubPageY, int currentSubPagesX, int currentSubPagesY, out float marginZoom)
    {
      Rectangle paperBounds = defaultPaperBounds;
      Margins defaultPageMargins = this.defaultPageMargins;

      Rectangle marginBounds = new Rectangle(paperBounds.X + defaultPageMargins.Left, paperBounds.Y + defaultPageMargins.Top,
          paperBounds.Width - defaultPageMargins.Left - defaultPageMargins.Right, paperBounds.Height - defaultPageMargins.Top - defaultPageMargins.Bottom);

      Rectangle imageBounds = Rectangle.Ceiling(diagram.GetBounds());

      Size size = imageBounds.Size;
      // The tile counts are those of the grid being laid out.
      float marginZoomX = marginBounds.Width * currentSubPagesX / (float)size.Width;
      float marginZoomY = marginBounds.Height * currentSubPagesY / (float)size.Height;
      marginZoom = Math.Min(marginZoomX, marginZoomY);

      int x = (int)(imageBounds.Left * marginZoom + marginBounds.Width * currentSubPageX);
      int y = (int)(imageBounds.Top * marginZoom + marginBounds.Height * currentSubPageY);

      // The tile in diagram coordinates, where the elements stand.
      return Rectangle.Round(new RectangleF(x / marginZoom, y / marginZoom, marginBounds.Width / marginZoom, marginBounds.Height / marginZoom));
    }

    #endregion

    #region Public getters

    /// <summary>
    /// Builds the index only on the first call; later calls return the size of whatever index is
    /// stored.
    /// </summary>
    public int GetPageCount()
    {
      if (!printIndexGenerated)
        printIndex = GeneratePrintIndex();

      return printIndex.Count;
    }

    /// <summary>
    /// Rebuilds the index, then renders the page last chosen with SetPage and clips it to its
    /// margins.
    /// </summary>
    public Metafile GetClippedMetafile()
    {
      Update();
      return ClipMetafile(PrintToMetafile(), currentPageSettings.PageBounds, currentPageSettings.MarginBounds);
    }

    /// <summary>
    /// A remembered printer name replaces the current one unless told otherwise; the name in use is
    /// saved after printing succeeds.
    /// </summary>
    public void Print(bool useLastUsedPrinter = true)
    {
      if (useLastUsedPrinter && !string.IsNullOrEmpty(AppSettings.Default.LastUsedPrinter))
      {
        printDocument.PrinterSettings.PrinterName = AppSettings.Default.LastUsedPrinter;
      }
      printDocument.Print();
      AppSettings.Default.LastUsedPrinter = this.PrinterSettings.PrinterName;
    }

    /// <summary>
    /// The dialog starts on the remembered printer and offers a page range. A failed print is
    /// reported in a localized message box rather than thrown, and the printer name is saved in
    /// either case.
    /// </summary>
    public void PrintWithDialog(Form parent)
    {
      if (!string.IsNullOrEmpty(AppSettings.Default.LastUsedPrinter))
      {
        printDialog.PrinterSettings.PrinterName = AppSettings.Default.LastUsedPrinter;
      }

      printDialog.AllowSomePages = true;
      if (printDialog.ShowDialog(parent) == DialogResult.OK)
      {
        AppSettings.Default.LastUsedPrinter = printDialog.PrinterSettings.PrinterName;
        try
        {
          printDocument.Print();
        }
        catch (Exception ex)
        {
          Localizer.Instance.ShowLocalizedMessageBox("PrintCannotBeCompleted", ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        AppSettings.Default.LastUsedPrinter = this.PrinterSettings.PrinterName;
      }
    }

    public PageSettings PageSettings { get { return printDocument.DefaultPageSettings; } }

    public DialogResult ShowPrintDialog(Form parent)
    {
      return printDialog.ShowDialog(parent);
    }

    /// <summary>
    /// A new renderer has its own document, dialog and default settings.
    /// </summary>
    public IPrintRenderer CreateNewInstance()
    {
      return new DiagramPrintRenderer();
    }

    public PrinterSettings PrinterSettings
    {
      get { return printDocument.PrinterSettings; }
    }
    #endregion

    #region Private suppor methods

    /// <summary>
    /// Assigning through the interface goes via the typed property, so margins are fixed and the
    /// index is rebuilt here too.
    /// </summary>
    PrintSettings IPrintRenderer.DefaultSettings
    {
      get { return DefaultSettings; }
      set { DefaultSettings = value as DiagramPrintSettings; }
    }

    #endregion

    /// <summary>
    /// Since the index is already marked as built, GetPageCount only reads the count of the new
    /// index.
    /// </summary>
    public void Update()
    {
      printIndex = GeneratePrintIndex();
      totalPages = GetPageCount();
    }
    #endregion
  }
}
