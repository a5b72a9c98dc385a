/*
 * Opens the database deployment dialog modally over the main window. The dialog is scoped to the
 * current diagram, or, when no diagram is in context, to the project and the context folder.
 */
using System.Windows.Forms;
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;

namespace ElleRen.Actions.Forms
{
    public class DeployDatabaseAction : ApplicationAction
    {
        public DeployDatabaseAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            // The null check picks the constructor: with no diagram, the dialog is built from the
            // project and the context folder instead.
            if (Context.Diagram == null)
            {
                using (ElleRen.Dialogs.Deployment.Database.DeployDatabaseForm dlg =
                    new ElleRen.Dialogs.Deployment.Database.DeployDatabaseForm(
                        Context.Project, Context.ContextFolder))
                {
                    // The main window is cast to Form, which throws if it is of another type.
                    dlg.ShowDialog((Form)Context.Processor.MainApplicationForm);
                }
            }
            else
            {
                using (ElleRen.Dialogs.Deployment.Database.DeployDatabaseForm dlg =
                    new ElleRen.Dialogs.Deployment.Database.DeployDatabaseForm(Context.Diagram))
                {
                    dlg.ShowDialog((Form)Context.Processor.MainApplicationForm);
                }
            }
        }
    }
}
