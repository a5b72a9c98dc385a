/*
 * Opens the object-model import dialog for the current project as a modal window. Its result is
 * not read afterwards.
 */
namespace ElleRen.Actions.Forms
{
    using System.Windows.Forms;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Dialogs.Importing.ObjectModelImport;

    public class NetFrameworkReverseEngineeringAction : ApplicationAction
    {
        public NetFrameworkReverseEngineeringAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            // The project is given through a property initializer and not through a constructor
            // argument.
            var form = new ImportForm { Project = this.Context.Project };

            form.ShowDialog();
        }
    }
}
