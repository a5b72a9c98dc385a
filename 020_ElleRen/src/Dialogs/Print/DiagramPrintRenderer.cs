/*
 * Prints a list of diagrams, cutting each diagram into a grid of SubPagesX by SubPagesY sheets and
 * scaling it to fill that grid of margin areas. The PrintDocument raises BeginPrint, which resets
 * the copy and page counters and totals the pages. It then raises PrintPage repeatedly, which
 * turns the flat page index into a diagram and a sub-page through SetPage and draws it through
 * PrintPage. The same drawing path can be recorded into an EMF metafile and clipped to the margin
 * area. The current diagram and sub-page fields are shared between these steps, so SetPage must
 * run before PrintPage draws the intended sheet.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using ElleRen.Printing;
using ElleRen.Printing.Diagrams;
using Math = System.Math;

namespace ElleRen.Dialogs.Print {
    public class DiagramPrintRenderer : IPrintRenderer {
        #region Fields

        DiagramPrintSettings settings = new DiagramPrintSettings();
        PrintDocument printDocument = new PrintDocument();
        PrintDialog printDialog = new PrintDialog();
        /// <summary>
        /// Set by SetPage and read by PrintPage: which diagram is drawn and which column and row of
        /// its sub-page grid is shown.
        /// </summary>
        int currentDiagramIndex = 0;
        int currentSubPageX = 0, currentSubPageY = 0;
        /// <summary>
        /// Zero-based page index across all diagrams, from 0 to totalPages - 1; it goes back to 0
        /// at the start of each copy.
        /// </summary>
        int currentPage;
        int totalPages;
        /// <summary>
        /// Counts down once each time a full pass over totalPages finishes.
        /// </summary>
        int remainingCopies;

        #endregion

        #region Constructors

        public DiagramPrintRenderer() {
            Initialize();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Links the dialog to the document and hooks the print events. The margin rectangle is the
        /// page bounds shrunk by each margin; for example, bounds of 850x1100 with 100 on every
        /// side give (100,100,650,900). Exceptions are swallowed, so the settings keep their
        /// defaults.
        /// </summary>
        void Initialize() {
            try {
                printDialog.Document = printDocument;
                printDocument.BeginPrint += new PrintEventHandler(printDocument_BeginPrint);
                printDocument.PrintPage += new PrintPageEventHandler(printDocument_PrintPage);
                Rectangle pageBounds = printDocument.DefaultPageSettings.Bounds;
                settings.PageBounds = pageBounds;
                Margins margins = printDocument.DefaultPageSettings.Margins;
                settings.MarginBounds = new Rectangle(pageBounds.X + margins.Left, pageBounds.Y + margins.Top,
                    pageBounds.Width - margins.Left - margins.Right, pageBounds.Height - margins.Top - margins.Bottom);
            } catch {
                // error - such as no printers installed
            }
        }

        void printDocument_PrintPage(object sender, PrintPageEventArgs e) {
            // FromPage and ToPage are one-based, so FromPage 3 raises currentPage to index 2. This
            // clamp runs on every page event, including after a copy restarts at 0.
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

            SetPage(currentPage);

            PrintPage(e.Graphics, true);

            // Without a page range, 3 pages and 2 copies give six calls: pages 0,1,2, then
            // remainingCopies drops to 1 and pages 0,1,2 run again. The last call leaves
            // HasMorePages false.
            currentPage++;
            if (currentPage < totalPages) {
                e.HasMorePages = true;
                return;
            } else {
                remainingCopies--;
                currentPage = 0;
                if (remainingCopies >= 1) {
                    e.HasMorePages = true;
                    return;
                }
            }
        }

        void printDocument_BeginPrint(object sender, PrintEventArgs e) {
            // Runs once per print job, so each Print call starts again from page 0 with the full
            // copy count.
            remainingCopies = printDocument.PrinterSettings.Copies;
            currentPage = 0;
            totalPages = GetPageCount();
        }

        /// <summary>
        /// Records a new EMF+ metafile in memory with a page-sized frame tied to a screen device
        /// context. It paints the page white, then draws the target only inside clipBounds. The
        /// recording is disposed before its stream is read back as a new Metafile.
        /// </summary>
        Metafile ClipMetafile(Metafile target, Rectangle pageBounds, Rectangle clipBounds) {
            Graphics screenGraphics = (new Form()).CreateGraphics();
            IntPtr hDC = screenGraphics.GetHdc();
            MemoryStream stream = new MemoryStream();
            Metafile emf = new Metafile(stream, hDC, pageBounds, MetafileFrameUnit.Pixel, EmfType.EmfPlusOnly);
            Graphics g = Graphics.FromImage(emf);

            GraphicsUnit unit = GraphicsUnit.Pixel;
            RectangleF destRect = target.GetBounds(ref unit);

            g.FillRectangle(Brushes.White, pageBounds);
            g.SetClip(clipBounds, CombineMode.Replace);
            g.DrawImage(target, destRect);
            g.Clip = new Region();
            g.Dispose();
            emf.Dispose();

            screenGraphics.ReleaseHdc(hDC);
            screenGraphics.Dispose();
            return (Metafile)Image.FromStream(new MemoryStream(stream.GetBuffer()));
        }

        /// <summary>
        /// Records the current sheet into a metafile with clearMargins false. Margin removal is
        /// left to ClipMetafile instead.
        /// </summary>
        Metafile PrintToMetafile() {
            Graphics screenGraphics = (new Form()).CreateGraphics();
            IntPtr hDC = screenGraphics.GetHdc();
            MemoryStream stream = new MemoryStream();
            Metafile emf = new Metafile(stream, hDC);
            Graphics g = Graphics.FromImage(emf);
            PrintPage(g, false);
            g.Dispose();
            emf.Dispose();

            screenGraphics.ReleaseHdc(hDC);
            screenGraphics.Dispose();
            return (Metafile)Image.FromStream(new MemoryStream(stream.GetBuffer()));
        }

        public void SetPage(int index) {
            // Each diagram takes SubPagesX * SubPagesY pages. With a 2 by 3 grid, index 8 gives
            // diagram 1 and sub-page 2, which is column 2 % 2 = 0 and row floor(2 / 2) = 1.
            currentDiagramIndex = (int)Math.Floor(index / (float)(settings.SubPagesX * settings.SubPagesY));
            int subPageindex = (index % (settings.SubPagesX * settings.SubPagesY));

            currentSubPageX = subPageindex % settings.SubPagesX;
            currentSubPageY = (int)Math.Floor(subPageindex / (float)settings.SubPagesX);
        }

        public void PrintPage(Graphics g, bool clearMargins) {
            // An index outside the diagram list draws nothing and leaves the page blank.
            if (currentDiagramIndex < 0 || currentDiagramIndex >= settings.PrintedDiagrams.Count) {
                return;
            }
            Diagram diagram = settings.PrintedDiagrams[currentDiagramIndex];
            if (diagram == null) return;

            // set up the diagram drawer
            DiagramDrawer diagramDrawer = new DiagramDrawer(g, false);
            diagramDrawer.ShadeLineWithWidthLessThanOne = false; // ensure that strange shading doesn't appear in output PDF
            diagramDrawer.RelationsAlwaysOnTop = Properties.Settings.Default.RelationsAlwaysOnTop;

            Rectangle bounds = diagram.GetBounds();
            Size diagramSize = bounds.Size;

            // calculate percent fitting
            float percentX = (settings.MarginBounds.Width * settings.SubPagesX) / (float)diagramSize.Width;
            float percentY = (settings.MarginBounds.Height * settings.SubPagesY) / (float)diagramSize.Height;
            float percent = Math.Min(percentX, percentY);
            diagramDrawer.SetPrintZoom(percent);

            // The draw area moves by one margin width per sub-page column and one margin height
            // per row, less the margin offset. For example, Left 0, column 1, margin width 650 and
            // margin X 100 give 0 + 650 - 100 = 550.
            int left = (int)(bounds.Left * percent + (settings.MarginBounds.Width * currentSubPageX)) - settings.MarginBounds.X;
            int top = (int)(bounds.Top * percent + (settings.MarginBounds.Height * currentSubPageY)) - settings.MarginBounds.Y;

            diagramDrawer.DrawArea = new Rectangle(left, top, DiagramDrawer.MaximalDimension, DiagramDrawer.MaximalDimension);

            // The diagram bounds use the same scale as the draw area, rounded to whole units.
            Rectangle diagramBounds = Rectangle.Round(new RectangleF(bounds.X * percent, bounds.Y * percent, bounds.Width * percent, bounds.Height * percent));

            diagramDrawer.Draw(diagram, diagramBounds);

            // White strips cover the four margins so that parts of neighbouring sub-pages drawn
            // past the margin area do not show. The -1 and +1 offsets keep a one-unit gap around
            // the margin rectangle.
            if (clearMargins) {
                g.FillRectangle(Brushes.White, new Rectangle(0, 0, settings.PageBounds.Width, settings.MarginBounds.Top - 1));
                g.FillRectangle(Brushes.White, new Rectangle(0, settings.MarginBounds.Bottom + 1, settings.PageBounds.Width - 1, settings.PageBounds.Height - settings.MarginBounds.Bottom));
                g.FillRectangle(Brushes.White, new Rectangle(0, 0, settings.MarginBounds.Left - 1, settings.PageBounds.Height));
                g.FillRectangle(Brushes.White, new Rectangle(settings.MarginBounds.Right + 1, 0, settings.PageBounds.Width - settings.MarginBounds.Right, settings.PageBounds.Height));
            }
        }

        public int GetPageCount() {
            // Gives zero when no diagrams are listed. In that case BeginPrint makes the first page
            // event stop at once.
            return settings.PrintedDiagrams.Count * settings.SubPagesX * settings.SubPagesY;
        }

        public Metafile GetClippedMetafile() {
            // Shows the sheet last chosen by SetPage, clipped to the margin rectangle on a white
            // page.
            return ClipMetafile(PrintToMetafile(), settings.PageBounds, settings.MarginBounds);
        }

        /// <summary>
        /// Uses the stored printer name when one is saved. Afterwards it stores the name of the
        /// printer actually used.
        /// </summary>
        public void Print(bool useLastUsedPrinter = true) {
            if (useLastUsedPrinter && !string.IsNullOrEmpty(Properties.Settings.Default.LastUsedPrinter)) {
                printDocument.PrinterSettings.PrinterName = Properties.Settings.Default.LastUsedPrinter;
            }
            printDocument.Print();
            Properties.Settings.Default.LastUsedPrinter = PrinterSettings.PrinterName;
        }

        /// <summary>
        /// Preselects the saved printer and enables page ranges, which lets the SomePages clamp in
        /// the page handler take effect. Cancelling the dialog prints nothing.
        /// </summary>
        public void PrintWithDialog(System.Windows.Forms.Form parent) {
            if (!string.IsNullOrEmpty(Properties.Settings.Default.LastUsedPrinter)) {
                printDialog.PrinterSettings.PrinterName = Properties.Settings.Default.LastUsedPrinter;
            }
            printDialog.AllowSomePages = true;
            if (printDialog.ShowDialog(parent) == DialogResult.OK) {
                Properties.Settings.Default.LastUsedPrinter = printDialog.PrinterSettings.PrinterName;
                printDocument.Print();
                Properties.Settings.Default.LastUsedPrinter = PrinterSettings.PrinterName;
            }
        }

        public PageSettings PageSettings {
            get {
                return printDocument.DefaultPageSettings;
            }
        }

        public DialogResult ShowPrintDialog(Form parent) {
            return printDialog.ShowDialog(parent);
        }

        /// <summary>
        /// The new renderer has its own document, dialog and default settings.
        /// </summary>
        public IPrintRenderer CreateNewInstance() {
            return new DiagramPrintRenderer();
        }

        #endregion

        #region Properties

        public PrinterSettings PrinterSettings {
            get {
                return printDocument.PrinterSettings;
            }
        }

        public DiagramPrintSettings Settings {
            get {
                return settings;
            }
            set {
                settings = value;
            }
        }

        PrintSettings IPrintRenderer.Settings {
            get {
                return settings;
            }
            set {
                // A value that is not a DiagramPrintSettings sets the field to null.
                settings = value as DiagramPrintSettings;
            }
        }

        #endregion
    }
}
