/*
 * Print settings extended with the diagrams chosen for printing and a conversion of page and
 * margin bounds into a Margins value.
 */
using System.Collections.Generic;
using System.Drawing.Printing;
using ElleRen.Core.Projecting;
namespace ElleRen.Printing.Diagrams;
public class DiagramPrintSettings : PrintSettings
{
    private List<Diagram> printedDiagrams = new();
    public List<Diagram> PrintedDiagrams
    {
        get => printedDiagrams;
        private set => printedDiagrams = value;
    }

    public void SetPrintedDiagrams(List<Diagram> diagrams)
    {
        // Refills the same list object, so references taken earlier from PrintedDiagrams see the
        // new contents.
        printedDiagrams.Clear();
        printedDiagrams.AddRange(diagrams);
    }

    public DiagramPrintSettings() : base()
    {
    }

    public DiagramPrintSettings(DiagramPrintSettings settings)
        : base(settings)
    {

        // Copies the list itself, so both settings objects share the same Diagram objects but can
        // change their lists separately.
        printedDiagrams = new List<Diagram>(settings.printedDiagrams);
    }

    public Margins GetMargins()
    {
        // Example: a page whose right edge is at 850 with margin bounds ending at 800 gives a
        // right margin of 50.
        return new Margins(this.MarginBounds.X, this.PageBounds.Right - this.MarginBounds.Right,
            this.MarginBounds.Y, this.PageBounds.Bottom - this.MarginBounds.Bottom);
    }
}
