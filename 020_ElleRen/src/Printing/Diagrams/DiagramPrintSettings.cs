using System.Collections.Generic;

namespace ElleRen.Printing.Diagrams {
  /// <summary>
  /// Specifies settings for <see cref="DiagramPrintRenderer"/>.
  /// </summary>
  public class DiagramPrintSettings : PrintSettings {

    private List<ElleRen.Core.Projecting.Diagram> printedDiagrams = new List<ElleRen.Core.Projecting.Diagram>();

    /// <summary>
    /// Gets a list of all diagrams that have been selected in the Diagram / Page setup dialog.
    /// </summary>
    public List<ElleRen.Core.Projecting.Diagram> PrintedDiagrams {
      get { return printedDiagrams; }
      private set { printedDiagrams = value; }
    }

    /// <summary>
    /// Replaces all diagrams for this instance with new diagrams.
    /// </summary>
    /// <param name="diagrams"></param>
    public void SetPrintedDiagrams(List<ElleRen.Core.Projecting.Diagram> diagrams) {
      printedDiagrams.Clear();
      printedDiagrams.AddRange(diagrams);
    }

  }
}
