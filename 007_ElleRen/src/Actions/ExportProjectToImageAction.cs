using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Exporting;

namespace ElleRen.Actions
{
  /// <summary>
  /// Batch-exports diagrams as images.
  /// </summary>
  public class ExportProjectToImageAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ExportProjectToImageAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public ExportProjectToImageAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      // Requires an open project and the main window type.
      if (Context.Project == null) return;
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        // Only diagrams currently open in the main window are passed to the batch export.
        ExportUtils.BatchExport(Context.Project, mainForm.GetOpenDiagrams(), mainForm);
      }
    }
  }
}
