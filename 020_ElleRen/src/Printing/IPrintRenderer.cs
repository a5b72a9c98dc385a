/*
 * Print renderer that prints with the last used or another printer, or through a dialog. It
 * exposes printer and print settings, selects a page, counts pages, returns a clipped metafile and
 * creates a new instance of itself.
 */
using System.Windows.Forms;

namespace ElleRen.Printing
{
    public interface IPrintRenderer
    {
        void Print(bool useLastUsedPrinter = true);
        void PrintWithDialog(Form parent);

        DialogResult ShowPrintDialog(Form parent);
        System.Drawing.Printing.PrinterSettings PrinterSettings { get; }

        PrintSettings Settings { get; set; }

        void SetPage(int index);

        int GetPageCount();

        System.Drawing.Imaging.Metafile GetClippedMetafile();

        IPrintRenderer CreateNewInstance();
    }
}
