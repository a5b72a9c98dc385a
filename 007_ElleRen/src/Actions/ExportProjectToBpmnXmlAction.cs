/*
 * Exports diagrams picked from the open project to a BPMN XML file. A picker form first lists the
 * project's diagrams, then a save dialog starting in Documents asks for the target file.
 * BpmnExporter writes the selected diagrams only when both dialogs are confirmed.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Xmi.Bpmn;
using ElleRen.Dialogs.Pickers;

namespace ElleRen.Actions
{
  public class ExportProjectToBpmnXmlAction : ApplicationAction
  {
    public ExportProjectToBpmnXmlAction(CommandContext context) : base(context) { }

    protected override void PerformAction()
    {
      // Without an open project there is nothing to offer in the picker.
      if (Context.Project == null) return;
      MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
      if (mainForm != null)
      {
        using (MultipleDiagramsPickerForm form = new MultipleDiagramsPickerForm(Context.Project))
        {
          if (form.ShowDialog(mainForm) == DialogResult.OK)
          {
            var dialog = new SaveFileDialog
            {
              Title = "Export to BPMN XML...",
              AddExtension = true,
              InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments),
              Filter = "BPMN XML file (*.bpmn)|*.bpmn"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
              // SelectedDiagrams is read after the picker has closed but while the using block
              // still holds it.
              var exporter = new BpmnExporter(Context.Project, form.SelectedDiagrams);
              exporter.ExportToFile(dialog.FileName);
            }
          }
        }
      }
    }
  }
}
