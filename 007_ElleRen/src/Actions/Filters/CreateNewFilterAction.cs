/*
 * Lets the user define a new filter for the current project in a modal dialog. On OK, the filter
 * is applied to the current diagram and the active window is redrawn. With no current diagram, the
 * new filter is applied nowhere.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Filters;
using ElleRen.Core.Generation;
using ElleRen.Core.Projecting;
using ElleRen.Forms.AdvancedFiltering;

namespace ElleRen.Actions.Filters
{
    public class CreateNewFilterAction : ApplicationAction
    {
        public CreateNewFilterAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;

            if (mainForm == null)
                return;

            using (FilterDefinitionForm form = new FilterDefinitionForm(this.Context.Project))
            {
                form.Owner = mainForm;
                form.ShowDialog(mainForm);                
                
                // The result is read after ShowDialog returns; the form is still usable here
                // because it is disposed only when the using block ends.
                if (form.DialogResult == DialogResult.OK)
                {
                    Diagram diagram = this.Context.Diagram;
                    if (diagram != null )
                    {
                        diagram.ApplyFilter(form.Filter); 
                        // The active window is invalidated so the diagram is redrawn with the
                        // filter applied.
                        mainForm.InvalidateActiveWindow(false);
                    }
                }
            }
        }
    }
}
