using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ElleRen.Printing;

/// <summary>
/// Renders pages for printing and preview. SetPage chooses the page that is rendered or printed,
/// and GetPageCount gives the number of pages.
/// </summary>
public interface IPrintRenderer
{
    float ScaleZoom { get; set; }
    int Dpi { get; set; }

    /// <summary>
    /// By default the last used printer is used and no dialog is shown.
    /// </summary>
    void Print(bool useLastUsedPrinter = true);
    void PrintWithDialog(Form parent);
    DialogResult ShowPrintDialog(Form parent);

    System.Drawing.Printing.PrinterSettings PrinterSettings { get; }

    PrintSettings DefaultSettings { get; set; }
    PrintSettings CurrentPageSettings { get; }

    void SetPage(int index);
    int GetPageCount();

    Metafile GetClippedMetafile();
    /// <summary>Draws the current page (SetPage) on the graphics, the margins painted white where clearMargins is set.</summary>
    void PrintPage(System.Drawing.Graphics g, bool clearMargins);
    /// <summary>
    /// Gives a new renderer object.
    /// </summary>
    IPrintRenderer CreateNewInstance();
}
