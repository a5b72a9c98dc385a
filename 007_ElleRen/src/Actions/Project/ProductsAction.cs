/*
 * Activates an open product management window for project data, or opens a new MDI child bound to
 * the project's management data. Product windows showing global data are skipped by the search, so
 * they never stand in for the project's window.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core;
using ElleRen.Forms;
using ElleRen.ProjectManagement.Data;
using ElleRen.ProjectManagement;
using ElleRen.Forms.ProjectManagement;

namespace ElleRen.Actions.Project
{
    public class ProductsAction : ApplicationAction
    {
        public ProductsAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;
            // The match needs both the form type and non-global data; any other MDI child,
            // including a global product window, leads to a new form.
            if (!mainForm.FindAndActivateMdiChild(x => (x as ProductManagementForm) != null && !((ProductManagementForm)x).Data.IsGlobal))
            {
                ProductManagementForm form = new ProductManagementForm(mainForm, this.Context.Project.ManagementData);
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
