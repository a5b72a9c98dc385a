/*
 * Shows the modal properties dialog for the context's diagram element when it has a model element,
 * and otherwise for the context's bare model element; with neither of them, no dialog opens.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Properties;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ElementPropertiesAction : ApplicationAction
    {
        public ElementPropertiesAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            if(Context.Element != null && Context.Element.ModelElement != null)
            {
                using (ItemPropertiesForm propForm = new ItemPropertiesForm(Context.Project, Context.Element))
                {
                    propForm.Owner = Context.Processor.MainApplicationForm as Form;
                    propForm.ShowDialog();
                }
            }
            else if(Context.ModelElement != null)
            {
                // This branch runs when the diagram element is missing or has no model element, so
                // the dialog is built from the model element alone.
                using (ItemPropertiesForm f = new ItemPropertiesForm(Context.Project, Context.ModelElement))
                {
                    f.Owner = Context.Processor.MainApplicationForm as Form;
                    f.ShowDialog();
                }
            }
        }
    }
}
