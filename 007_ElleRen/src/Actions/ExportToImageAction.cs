/*
 * Exports the context diagram to an image by passing it, with the main window as the owner form,
 * to the shared export utility.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Exporting;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ExportToImageAction : ApplicationAction
    {
         public ExportToImageAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            ExportUtils.ExportDiagram(Context.Diagram, Context.Processor.MainApplicationForm as Form);
        }
    }
}
