/*
 * Shows the dialog that associates existing diagrams with the filtered selected elements, but only
 * when something is selected. The setSingleDiagram flag, false by default, is passed to the dialog
 * unchanged.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.ActionDialogs;
using System.Windows.Forms;

namespace ElleRen.Actions.Diagrams
{
    public class AssociateExistingDiagramAction : ApplicationAction
    {
        private bool setSingleDiagram = false;

        public AssociateExistingDiagramAction(CommandContext context, bool setSingleDiagram = false)
            : base(context)
        {
            this.setSingleDiagram = setSingleDiagram;
        }

        protected override void PerformAction()
        {
            // The check uses the raw selection count, while the dialog receives
            // FilteredSelectedElements.
            if (Context.Processor.ContextSelection.ElementCount > 0)
                ElleRen.Dialogs.ActionDialogs.Dialogs.ShowAssociateDiagramDialog(Context.Project,
                    Context.FilteredSelectedElements, Context.Processor.MainApplicationForm as Form, setSingleDiagram);
        }
    }
}
