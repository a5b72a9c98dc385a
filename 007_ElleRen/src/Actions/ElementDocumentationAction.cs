/*
 * Opens the element properties dialog on its documentation tab, modal and owned by the main
 * window, but only when the context holds a diagram element that has a model element; otherwise it
 * does nothing.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Properties;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ElementDocumentationAction : ApplicationAction
    {
        public ElementDocumentationAction(CommandContext context)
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
                    // The tab has to be chosen before ShowDialog, because ShowDialog blocks until
                    // the dialog is closed.
                    propForm.ShowDocumentationTab();
                    propForm.ShowDialog();
                }
            }
        }
    }
}
