/*
 * Exports the current project to an XMI file in two steps: first a form where the user picks
 * diagrams, seeded with those open in the main form, then a save dialog.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Xmi;
using ElleRen.Dialogs.Generating.Xmi;
using System;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class ExportProjectToXmiAction : ApplicationAction
	{
		public ExportProjectToXmiAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			if (Context.Project == null)
				return;
			MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
			if (mainForm != null)
			{
				XmiExportForm exportForm = new XmiExportForm(Context.Project, mainForm.GetOpenDiagrams());
				if (exportForm.ShowDialog(mainForm) == DialogResult.OK)
				{
					SaveFileDialog exportFileDialog = new SaveFileDialog
					{
						Title = "Export to XMI...",
						AddExtension = true,
						InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
						Filter = "XMI file (*.xmi)|*.xmi"
					};

					// Cancelling either dialog ends the action without writing a file, and only
					// the diagrams chosen in the first form are exported.
					if (exportFileDialog.ShowDialog() == DialogResult.OK)
						new NewXmiExporter(Context.Project, exportForm.SelectedDiagrams).ExportToFile(exportFileDialog.FileName);
				}
			}
		}
	}
}
