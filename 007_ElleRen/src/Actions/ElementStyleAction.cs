/*
 * Opens the element properties dialog on its style tab, modal and owned by the main window, when
 * the context holds a diagram element that has a model element.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Properties;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ElementStyleAction : ApplicationAction
    {
        public ElementStyleAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            if (Context.Element != null && Context.Element.ModelElement != null)
            {
                using (ItemPropertiesForm propForm = new ItemPropertiesForm(Context.Project, Context.Element))
                {
                    propForm.Owner = Context.Processor.MainApplicationForm as Form;
                    // Switching the tab must come before ShowDialog, which blocks until the dialog
                    // closes.
                    propForm.ShowStyleTab();
                    propForm.ShowDialog();
                }
            }
        }
    }
}
