/*
 * Opens the dialog that links an existing diagram to the context element. It does this only when
 * exactly one element is selected; with none or several, it does nothing.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.ActionDialogs;

namespace ElleRen.Actions.Diagrams
{
    public class AssociateExistingDiagramAction : ApplicationAction
    {
        public AssociateExistingDiagramAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (Context.Processor.ContextSelection.ElementCount == 1)
            {
                Dialogs.ActionDialogs.Dialogs.ShowAssociateDiagramDialog(Context.Project, Context.Element);
            }
        }
    }
}
