/*
 * Lets the user generate a hierarchy diagram in the context folder, then adds it to the project
 * through AddNewDiagramCommand and navigates to it.
 */
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration;

namespace ElleRen.Actions.Forms
{
    public class GenerateHierarchyDiagramAction : ApplicationAction
    {
        public GenerateHierarchyDiagramAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Folder selectedFolder = Context.Processor.GetOrCreateContextFolder();
            // A null folder from GetOrCreateContextFolder ends the action before any dialog
            // appears.
            if (selectedFolder == null)
                return;

            using (HierarchyGenerationForm dlg = new HierarchyGenerationForm(Context.Processor, selectedFolder))
            {
                if (dlg.ShowDialog(Context?.Processor?.MainApplicationForm) == DialogResult.OK)
                {
                    Diagram addedDiagram = dlg.DiagramResult;

                    // The diagram is added to the project first, so it is already part of the
                    // project when Navigate receives it.
                    Context.Project.Execute(new Core.Commands.AddNewDiagramCommand(selectedFolder, addedDiagram, false));
                    Context.Processor.Navigate(addedDiagram);
                }
            }
        }
    }
}
