/*
 * Imports an XMI or XML file chosen by the user into the current project, creating a new project
 * first when none is open, then shows the import result.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Xmi;
using ElleRen.Core.Xmi;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ElleRen.Actions
{
	public class ImportXmiAction : ApplicationAction
	{
		public ImportXmiAction(CommandContext context)
			: base(context)
		{
		}
		protected override void PerformAction()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog
			{
				Title = "Import XMI...",
				Filter = "XMI (*.xmi)|*.xmi|XML (*.xml)|*.xml"
			};

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The project is created only after a file has been chosen, so cancelling the
					// file dialog leaves the application unchanged.
					if (Context.Project == null)
						Context.Processor.MainApplicationForm.CreateNewProject();

					string fileName = openFileDialog.FileName;

					List<Folder> importedPackage = new XmiImporter(Context.Project).ImportFile(fileName);
                    
					Form importResultForm = new XmiImportResultForm(Context.Project, importedPackage);
					importResultForm.ShowDialog();

					// The project tree is refreshed only when the result form is confirmed with
					// OK.
					if (importResultForm.DialogResult == DialogResult.OK)
					{
						Context.Processor.MainApplicationForm.RefreshProjectTree();
					}
				}
				catch (NotSupportedException ns)
				{
					MessageBox.Show(ns.Message, "Not Supported Version", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
	}
}
