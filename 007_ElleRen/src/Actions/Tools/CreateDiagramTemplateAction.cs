/*
 * Saves the active diagram as a diagram template. The save dialog uses the diagram template file
 * kind, the simdgt extension and the diagram's name as the suggested file name. On OK a template
 * is built under the chosen name, written to the chosen path and added to the default template
 * library.
 */
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.DiagramTemplates;
using ElleRen.Dialogs.CommonFileSaveDialog;
using FileKind = ElleRen.Core.ApplicationProfileFileKind;

namespace ElleRen.Actions.Tools {
	public class CreateDiagramTemplateAction : ApplicationAction {
		/// <summary>
		/// Initializes a new instance of the <see cref="CreateDiagramTemplateAction"/> class.
		/// </summary>
		public CreateDiagramTemplateAction(CommandContext context) : base(context) { }

		protected override void PerformAction() {
			Core.Projecting.Diagram diagram = Context.Diagram;
			if (diagram != null) {
				using (SimpleSaveDialog saveDialog = new SimpleSaveDialog(FileKind.DiagramTemplates)) {
					saveDialog.DefaultFileExtension = "simdgt";
					saveDialog.FileName = diagram.Name;
					saveDialog.Owner = Context.Processor.MainApplicationForm as Form;
					if (saveDialog.ShowDialog(Context.Processor.MainApplicationForm) == DialogResult.OK) {
						// The template is named from the dialog's file name, while the save below
						// uses the full file path.
						DiagramTemplate template = DiagramTemplate.CreateTemplateFor(saveDialog.FileName, diagram);
						template.Save(saveDialog.FilePath);
						// The template is added to the library only after it is saved, so a
						// failing save leaves the library unchanged.
						DiagramTemplateLibrary.Default.AddTemplate(template);
					}
				}
			}
		}
	}
}
