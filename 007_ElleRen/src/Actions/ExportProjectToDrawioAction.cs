/*
 * Exports diagrams chosen from the open project into one Draw.io file. The user first picks
 * diagrams in a picker form, then chooses a target file in a save dialog that starts in Documents.
 * DrawioExporter receives the picked diagrams through its Diagrams list and writes them when
 * Export is called.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Exporting.Drawio;
using ElleRen.Dialogs.Pickers;

namespace ElleRen.Actions
{
  public class ExportProjectToDrawioAction : ApplicationAction
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ExportProjectToDrawioAction"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public ExportProjectToDrawioAction(CommandContext context) : base(context) { }

    /// <summary>
    /// Performs the action.
    /// </summary>
    protected override void PerformAction()
    {
      // Nothing happens without an open project, or when the main form is not a MainForm.
      if (Context.Project == null) return;
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        var form = new MultipleDiagramsPickerForm(Context.Project);
        // Cancelling the picker skips the save dialog altogether.
        if (form.ShowDialog(mainForm) == DialogResult.OK)
        {
          var dialog = new SaveFileDialog
          {
            Title = "Export to Draw.io...",
            AddExtension = true,
            InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments),
            Filter = "Draw.io file (*.drawio)|*.drawio"
          };

          if (dialog.ShowDialog() == DialogResult.OK)
          {
            var exporter = new DrawioExporter();
            // The diagrams are collected on the exporter before Export runs; Export then writes
            // all of them to the chosen path.
            exporter.Diagrams.AddRange(form.SelectedDiagrams);
            exporter.Export(dialog.FileName);
          }
        }
      }
    }
  }
}
