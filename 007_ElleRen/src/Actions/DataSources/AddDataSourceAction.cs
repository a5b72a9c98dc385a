/*
 * Lets the user choose a data source type in a modal dialog, then opens a preview form for the
 * chosen source as a non-modal MDI child of the main form. Cancelling opens nothing. The action
 * does nothing when the main form is not a MainForm.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.DataSources;
using System.Windows.Forms;

namespace ElleRen.Actions.DataSources
{
    public class AddDataSourceAction : ApplicationAction
    {
        public AddDataSourceAction(CommandContext context) 
            : base(context)
        { }

        protected override void PerformAction()
        {
            var mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                // Only the type dialog is disposed here. The preview form is not in a using block
                // because it stays open after this method returns.
                using (var form = new DataSourceTypeForm(mainForm.ApplicationProcessor))
                {
                    form.Owner = Context.Processor.MainApplicationForm as Form;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        DataPreviewForm previewForm = new DataPreviewForm(mainForm, form.GetSelectedDataSource());
                        previewForm.MdiParent = mainForm;
                        previewForm.Show();
                    }
                }
            }
        }
    }
}
