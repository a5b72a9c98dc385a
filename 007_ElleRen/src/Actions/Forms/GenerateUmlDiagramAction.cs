/*
 * Shows UmlGenerationForm for the context folder and, after OK, adds the resulting diagram to the
 * project and navigates to it.
 */
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration.UML;
using ElleRen.Properties;
using ElleRen.Dialogs.DiagramGeneration;

namespace ElleRen.Actions.Forms
{
    public class GenerateUmlDiagramAction : ApplicationAction
    {
        public GenerateUmlDiagramAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            Folder parentFolder = Context.Processor.GetOrCreateContextFolder();
            // A null folder ends the action with no dialog.
            if (parentFolder == null)
                return;

            using (UmlGenerationForm dlg = new UmlGenerationForm(parentFolder))
            {
                // The as cast yields a null owner when the main window is not a Form.
                dlg.Owner = Context.Processor.MainApplicationForm as Form;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Diagram addedDiagram = dlg.DiagramResult;
                    // This call passes true as the third AddNewDiagramCommand argument, where the
                    // hierarchy generators in this folder pass false.
                    Context.Project.Execute(new AddNewDiagramCommand(parentFolder, addedDiagram, true));
                    Context.Processor.Navigate(addedDiagram);
                }
            }
        }
    }
}
