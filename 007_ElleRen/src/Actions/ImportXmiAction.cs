/*
 * Imports an XMI or XML file into the current project, creating one if none is open, and shows the
 * resulting root folders in a modal form. Before importing, it snapshots the custom types, the
 * changed flag and the list of all model elements. On OK it refreshes the tree and records the
 * file name without its extension as ProjectName; on any other result it uses the snapshots to
 * roll the project back. A NotSupportedException is shown as an information message.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Xmi;
using ElleRen.Dialogs.Importing.Xmi;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ImportXmiAction : ApplicationAction
    {
        /// <summary>
        /// Set only after an accepted import, so that for example model.xmi gives model; otherwise
        /// it stays null.
        /// </summary>
        private string projectName;

        public string ProjectName
        {
            get { return projectName; }
        }

        public ImportXmiAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            OpenFileDialog fileDialog = new OpenFileDialog()
            {
                Title = "Import XMI...",
                Filter = "XMI (*.xmi)|*.xmi|XML (*.xml)|*.xml"
            };

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (Context.Project == null) Context.Project = Context.Processor.MainApplicationForm.CreateNewProject();

                    string fileName = fileDialog.FileName;

                    XmiImporter importer = new XmiImporter(Context.Project);
                    // All three snapshots must be taken before ImportFile adds to the project;
                    // ToList copies the type list so that later additions do not show up in it.
                    List<Core.Projecting.Types.UmlType> customTypes = Context.Project.TypeManager.CustomTypes.Types.ToList();
                    bool changed = Context.Project.IsChanged;
                    List<IModelElement> elements = Context.Project.GetAllModelElementsInProject();
                    List<Folder> rootFolders = importer.ImportFile(fileName);

                    using (XmiImportResultForm form = new XmiImportResultForm(Context.Project, rootFolders))
                    {
                        form.Owner = Context.Processor.MainApplicationForm as Form;
                        form.ShowDialog();

                        if (form.DialogResult == DialogResult.OK)
                        {
                            Context.Processor.MainApplicationForm.RefreshProjectTree();
                            projectName = Path.GetFileNameWithoutExtension(fileDialog.FileName);
                        }
                        else
                        {
                            // The import has put its folders, elements and types into the project
                            // already (top-level packages into the project's first folder): a cancelled
                            // result takes them out again, and the elements known before by the same ids
                            // are known by them again.
                            rootFolders.ForEach(x => new AddFolderCommand(Context.Project, x).Undo());
                            // The set difference against the snapshot yields just the elements the
                            // import added.
                            Context.Project.GetAllModelElementsInProject().Except(elements).ToList().ForEach(Context.Project.RemoveItem);
                            elements.ForEach(Context.Project.RegisterModelElement);
                            Context.Project.TypeManager.CustomTypes.Types.Except(customTypes).ToList().ForEach(Context.Project.TypeManager.CustomTypes.RemoveType);
                            // Restoring the changed flag makes a cancelled import leave the
                            // project's changed state as it was before.
                            Context.Project.IsChanged = changed;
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
