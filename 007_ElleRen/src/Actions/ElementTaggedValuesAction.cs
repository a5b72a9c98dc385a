/*
 * Opens the element properties dialog on its tagged values tab, modal and owned by the main
 * window, when the context holds a diagram element that has a model element.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Properties;
using ElleRen.Forms.SourceCodes;
using System.Windows.Forms;

namespace ElleRen.Actions
{
    public class ElementTaggedValuesAction : ApplicationAction
    {
        public ElementTaggedValuesAction(CommandContext context)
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
                    // Selecting the tab has to happen before ShowDialog, since ShowDialog blocks
                    // until the user closes the dialog.
                    propForm.ShowTaggedValuesTab();
                    propForm.ShowDialog();
                }
            }
        }
    }
}
