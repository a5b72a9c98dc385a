/*
 * Imports a user-chosen BPMN or XML file into the current project, creating a new project first if
 * none is open. The importer returns the root folders it built, which a modal result form
 * displays; on OK the project tree is refreshed. A NotSupportedException from any step inside the
 * try is shown as an informational message instead of propagating, while other exceptions are not
 * caught here.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Xmi.Bpmn;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Bpmn;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ImportBpmnAction : ApplicationAction
    {
        public ImportBpmnAction(CommandContext context) : base(context)
        {

        }
        protected override void PerformAction()
        {
            OpenFileDialog fileDialog = new OpenFileDialog()
            {
                Title = "Import BPMN...",
                Filter = "BPMN (*.bpmn)|*.bpmn|XML (*.xml)|*.xml"
            };

            // Cancelling the file dialog ends the action before any project is created.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A project must exist before the importer is built, because the importer is
                    // constructed around it.
                    if (Context.Project == null)
                    {
                        Context.Project = Context.Processor.MainApplicationForm.CreateNewProject();
                    }

                    string fileName = fileDialog.FileName;

                    BpmnImporter importer = new BpmnImporter(Context.Project);
                    List<Folder> rootFolders = importer.ImportFile(fileName);

                    using (BpmnImportResultForm form = new BpmnImportResultForm(Context.Project, rootFolders))
                    {
                        form.Owner = Context.Processor.MainApplicationForm as Form;
                        form.ShowDialog();

                        if (form.DialogResult == DialogResult.OK)
                        {
                            Context.Processor.MainApplicationForm.RefreshProjectTree();
                        }
                    }
                }
                catch (System.NotSupportedException ex)
                {
                    MessageBox.Show(ex.Message, "Not Supported Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
