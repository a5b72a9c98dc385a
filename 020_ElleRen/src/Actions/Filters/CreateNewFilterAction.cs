/*
 * Shows a modal dialog for defining a new filter on the current project, then applies the result
 * to the active diagram and redraws the active window.
 */
namespace ElleRen.Actions.Filters
{
    using System.Windows.Forms;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Forms.Filter;

    public class CreateNewFilterAction : ApplicationAction
    {
        public CreateNewFilterAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            // A direct cast throws when the main form is of another type, so only a null form
            // reaches the check below.
            var mainFormFrame = (MainForm)this.Context.Processor.MainApplicationForm;

            if (mainFormFrame == null)
            {
                return;
            }

            var form = new FilterDefinitionForm(this.Context.Project, true);
            form.ShowDialog(mainFormFrame);

            // The filter is used only if the dialog closed with OK and a diagram is active; in
            // every other case it is dropped.
            if (form.DialogResult == DialogResult.OK)
            {
                var diagram = this.Context.Diagram;

                if (diagram != null)
                {
                    diagram.ApplyFilter(form.Filter);

                    mainFormFrame.InvalidateActiveWindow(false);
                }
            }
        }
    }
}
