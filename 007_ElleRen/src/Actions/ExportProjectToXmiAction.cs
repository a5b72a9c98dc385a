/*
 * Exports chosen model elements of the open project to an XMI file. XmiExportForm lets the user
 * select elements, and after OK a save dialog starting in Documents asks for the file.
 * StandardXmiExporter then writes the project with the form's SelectedElements. Cancelling either
 * dialog ends the action with nothing written.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Xmi;

namespace ElleRen.Actions
{
  public class ExportProjectToXmiAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ExportProjectToXmiAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public ExportProjectToXmiAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      // A missing project or a main form that is not a MainForm ends the action silently.
      if (Context.Project == null) return;
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        using (XmiExportForm form = new XmiExportForm(Context.Project))
        {
          if (form.ShowDialog(mainForm) == DialogResult.OK)
          {
            var dialog = new SaveFileDialog
            {
              Title = "Export to XMI...",
              AddExtension = true,
              InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments),
              Filter = "XMI file (*.xmi)|*.xmi"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
              // The selection goes to the exporter as the form returns it; unlike the
              // single-diagram export, no owner elements are added here.
              var exporter = new StandardXmiExporter(Context.Project, form.SelectedElements);
              exporter.ExportToFile(dialog.FileName);
            }
          }
        }
      }
    }
  }
}
