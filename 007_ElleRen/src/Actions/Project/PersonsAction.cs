/*
 * Brings the project's persons window to the front, or opens it as a new MDI child when none is
 * found. The search matches only PersonForm windows whose data is not global, so an open global
 * persons window does not count and a project window is opened next to it.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using ElleRen.Forms;
using ElleRen.ProjectManagement;
using ElleRen.ProjectManagement.Data;

namespace ElleRen.Actions.Project
{
    public class PersonsAction : ApplicationAction
    {
        public PersonsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
            if (!mainForm.FindAndActivateMdiChild(x => (x as PersonForm) != null && !((PersonForm)x).Data.IsGlobal))
            {
                PersonForm form = new PersonForm(mainForm, this.Context.Project.ManagementData);
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
