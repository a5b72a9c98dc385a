/*
 * Imports diagrams from a Draw.io or XML file into the folder currently in context, creating a
 * project and a folder if needed. Each imported diagram becomes an AddNewDiagramCommand, and all
 * of them are executed together through the project as one CombinedCommand named DrawioImport. The
 * project tree is then refreshed. A NotSupportedException is reported in an information message
 * box.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Importing.Drawio;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Exporting;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ImportDrawioAction : ApplicationAction
    {
        public ImportDrawioAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            OpenFileDialog fileDialog = new OpenFileDialog()
            {
                Title = "Import Draw.io file...",
                Filter = "Drawio File (*.drawio)|*.drawio|XML (*.xml)|*.xml"
            };

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if(Context.Project == null)
                    {
                        Context.Project = Context.Processor.MainApplicationForm.CreateNewProject();
                    }
                    // The importer and every add command use this same folder, so the imported
                    // diagrams land in the context folder, which is created on demand when there
                    // is none.
                    Folder currentFolder = Context.Processor.GetOrCreateContextFolder();
                    string fileName = fileDialog.FileName;

                    var importer = new DrawioImporter(Context.Project, currentFolder);
                    var drawioDiagrams = importer.Import(fileName);
                    // An import that yields no diagrams still executes a CombinedCommand, with no
                    // child commands.
                    List<Command> commands = new List<Command>();

                    foreach (Diagram drawioDiagram in drawioDiagrams)
                    {
                        commands.Add(new AddNewDiagramCommand(currentFolder, drawioDiagram, false));
                    }

                    Context.Project.Execute(new CombinedCommand("DrawioImport", commands));
                    Context.Processor.MainApplicationForm.RefreshProjectTree();
                }
                catch (System.NotSupportedException ex)
                {
                    MessageBox.Show(ex.Message, "Not Supported Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
