/*
 * Opens the data binding editor for an existing binding as a non-modal MDI child of the main form.
 * The binding is found by the Uid in the first context argument. If no binding matches, or the
 * main form is not a MainForm, nothing opens.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Dialogs.DataSources;
using System.Linq;

namespace ElleRen.Actions.DataSources
{
    public class EditDataBindingAction : ApplicationAction
    {
        public EditDataBindingAction(CommandContext context) 
            : base(context)
        { }

        protected override void PerformAction()
        { 
            var mainForm = Context.Processor.MainApplicationForm as MainForm;
            if (mainForm != null)
            {
                string dataBindingId = Context.Argument<string>(0);
                DataBinding dataBinding = Context.Project.DataBindings.FirstOrDefault(x => x.Uid == dataBindingId);
                if (dataBinding != null)
                {
                    // Show returns at once, so the editor stays open on its own after the action
                    // ends.
                    DataBindingForm form = new DataBindingForm(mainForm, dataBinding);
                    form.MdiParent = mainForm;
                    form.Show();
                }                
            }
        }
    }
}
