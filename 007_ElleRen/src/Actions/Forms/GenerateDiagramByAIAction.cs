/*
 * Shows DiagramGenerationForm for the context folder and, when the user confirms, navigates to the
 * diagram the dialog returns.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.DiagramGeneration.UML;
using ElleRen.Properties;
using System.Windows.Forms;
using GarreTix.Common.Commands;

namespace ElleRen.Actions.Forms
{
    public class GenerateDiagramByAIAction : ApplicationAction
    {
        public GenerateDiagramByAIAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            // GetOrCreateContextFolder may return null, and then the action ends without showing
            // the dialog.
            Folder parentFolder = Context.Processor.GetOrCreateContextFolder();
            if (parentFolder == null)
                return;

            using (DiagramGenerationForm dlg = new DiagramGenerationForm(parentFolder))
            {
                dlg.Owner = Context.Processor.MainApplicationForm as Form;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The result is passed straight to Navigate, without any command being run on
                    // the project here.
                    Diagram addedDiagram = dlg.DiagramResult;

                    Context.Processor.Navigate(addedDiagram);
                }
            }
        }
    }
}
