/*
 * Lets the user create a new diagram associated with the single selected element, then navigates
 * to it. Nothing happens unless exactly one element is selected.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.ActionDialogs;

namespace ElleRen.Actions.Diagrams
{
    public class AssociateNewDiagramAction : ApplicationAction
    {
        public AssociateNewDiagramAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (Context.Processor.ContextSelection.ElementCount == 1)
            {
                Diagram diagram = Dialogs.ActionDialogs.Dialogs.ShowAssociateNewDiagramDialog(Context.Project, Context.Element);
                // A null result from the dialog skips navigation.
                if (diagram != null)
                {
                    Context.Processor.Navigate(diagram);
                }
            }
        }
    }
}
