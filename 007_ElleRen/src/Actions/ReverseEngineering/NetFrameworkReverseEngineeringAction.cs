/*
 * Shows the object-model import dialog modally for the current project and disposes it on close.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using System.Windows.Forms;
using ElleRen.Dialogs.Importing.ObjectModelImport;

namespace ElleRen.Actions.ReverseEngineering
{
    public class NetFrameworkReverseEngineeringAction : ApplicationAction
    {
        public NetFrameworkReverseEngineeringAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            // Unlike the other import actions, this dialog gets no context folder, and its result
            // is ignored, so no diagram is navigated to.
            using (ImportForm form = new ImportForm())
            {
                form.Owner = Context.Processor.MainApplicationForm as Form;
                form.Project = Context.Project;

                form.ShowDialog();
            }
        }
    }
}
