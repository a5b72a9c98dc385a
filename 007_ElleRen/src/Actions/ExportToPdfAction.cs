/*
 * Exports the context diagram to PDF by passing it, with the main window as the owner form, to the
 * shared export utility.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Exporting;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ExportToPdfAction : ApplicationAction
    {
        public ExportToPdfAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            ExportUtils.ExportToPdf(Context.Diagram, Context.Processor.MainApplicationForm as Form);
        }
    }
}
