/*
 * Opens the data binding editor as a non-modal MDI child of the main form. The first context
 * argument is read as a data source Uid. If the project has a source with that Uid, the editor
 * opens preset to it; otherwise it opens without a source. Nothing happens when the main form is
 * not a MainForm.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Dialogs.DataSources;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Actions.DataSources
{
    public class AddDataBindingAction : ApplicationAction
    {
        public AddDataBindingAction(CommandContext context) 
            : base(context)
        { }

        protected override void PerformAction()
        {
            var mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                string dataSourceId = Context.Argument<string>(0);
                // An id that matches no source gives null here, which leads to the else branch
                // instead of an error.
                DataSource dataSource = Context.Project.DataSources.FirstOrDefault(x => x.Uid == dataSourceId);
                if (dataSource != null)
                {
                    // The null second argument means a new binding rather than an existing one.
                    DataBindingForm form = new DataBindingForm(mainForm, null, dataSource);
                    form.MdiParent = mainForm;
                    form.Show();
                }
                else
                {
                    DataBindingForm form = new DataBindingForm(mainForm, null);
                    form.MdiParent = mainForm;
                    form.Show();
                }                
            }
        }
    }
}
