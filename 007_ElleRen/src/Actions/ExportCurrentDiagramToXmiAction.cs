/*
 * Exports the current diagram of the open project to an XMI file that the user picks in a save
 * dialog. PerformAction proposes a file name built from the diagram name. It then hands the
 * project and the list from GetDiagramElementsWithRequiredOwners to StandardXmiExporter. That list
 * holds the diagram's model elements plus every model-element owner above each of them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Xmi;

namespace ElleRen.Actions
{
  public class ExportCurrentDiagramToXmiAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ExportCurrentDiagramToXmiAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public ExportCurrentDiagramToXmiAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      // Both an open project and an active diagram are needed; without either the action does
      // nothing.
      if (Context.Project == null || Context.Diagram == null) return;

      using (var dialog = new SaveFileDialog
      {
        Title = "Export current diagram to XMI...",
        AddExtension = true,
        DefaultExt = "xmi",
        FileName = GetSafeFileName(Context.Diagram.Name) + ".xmi",
        Filter = "XMI file (*.xmi)|*.xmi"
      })
      {
        // Cancelling the dialog ends the action before any exporter is created.
        if (dialog.ShowDialog(Context.Processor.MainApplicationForm as Form) != DialogResult.OK) return;

        var exporter = new StandardXmiExporter(Context.Project,
          GetDiagramElementsWithRequiredOwners(Context.Diagram));
        exporter.ExportToFile(dialog.FileName);
      }
    }

    /// <summary>
    /// A hash set keeps each element once, and OfType drops entries whose ModelElement is null or
    /// not a ModelElement. For an element A owned by B, which is owned by C, the result holds A, B
    /// and C.
    /// </summary>
    internal static List<ModelElement> GetDiagramElementsWithRequiredOwners(Diagram diagram)
    {
      var elementsToExport = new System.Collections.Generic.HashSet<ModelElement>(
        diagram.AllElements.Select(x => x.ModelElement).OfType<ModelElement>());

      // The loop walks a snapshot copy because the set grows inside it; owners added here are not
      // walked again, since the inner loop has already climbed their chain.
      foreach (var element in elementsToExport.ToList())
      {
        var owner = element.Owner as ModelElement;
        // The climb stops at the first owner that is null or not a ModelElement.
        while (owner != null)
        {
          elementsToExport.Add(owner);
          owner = owner.Owner as ModelElement;
        }
      }

      return elementsToExport.ToList();
    }

    private static string GetSafeFileName(string name)
    {
      // Null, empty or whitespace-only names fall back to "diagram", giving "diagram.xmi".
      if (string.IsNullOrWhiteSpace(name)) return "diagram";
      // Each character the file system forbids becomes an underscore, so "A/B" turns into "A_B" on
      // Windows.
      foreach (char invalidChar in System.IO.Path.GetInvalidFileNameChars()) name = name.Replace(invalidChar, '_');
      return name;
    }
  }
}
