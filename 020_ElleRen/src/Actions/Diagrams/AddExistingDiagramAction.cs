/*
 * Imports an existing diagram into the open project through the main window, passing the context
 * folder as the target. It does nothing when no project is open.
 */
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.ObjectImporting;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Diagrams
{
    public class AddExistingDiagramAction : ApplicationAction
    {
        public AddExistingDiagramAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (Context.Project == null)
            {
                return;
            }
			// The cast requires the main application form to be a MainForm; otherwise it throws
			// InvalidCastException.
			DiagramImportUtils.ImportDiagram((MainForm) Context.Processor.MainApplicationForm, Context.ContextFolder);
        }
    }
}
