/*
 * Shows a dialog that creates a new diagram associated with the filtered selected elements, then
 * navigates to that diagram. Nothing happens when the selection is empty.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.ActionDialogs;
using System.Windows.Forms;

namespace ElleRen.Actions.Diagrams
{
    public class AssociateNewDiagramAction : ApplicationAction
    {
        public AssociateNewDiagramAction(CommandContext context)
            : base(context)
        { }

        protected override void PerformAction()
        {
            if (Context.Processor.ContextSelection.ElementCount > 0)
            {
                Diagram diagram = ElleRen.Dialogs.ActionDialogs.Dialogs.ShowAssociateNewDiagramDialog(Context.Project,
                    Context.FilteredSelectedElements, Context.Processor.MainApplicationForm as Form);

                // A null result from the dialog leaves the current view unchanged.
                if (diagram != null)
                {
                    Context.Processor.Navigate(diagram);                    
                }
            }
        }
    }
}
