using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Model.Packages;
using ElleRen.Forms;
using ElleRen.Forms.ElementGrids;

namespace ElleRen.Actions.Forms
{
    /// <summary>
    /// Open element browser from tools menu.
    /// </summary>
    public class ShowElementBrowserAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ShowElementBrowserAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // activate if opened
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            // Only one element browser is kept open: an existing one is activated. Nothing happens
            // when the main form is not a MainForm.
            if (mainForm != null && !mainForm.FindAndActivateMdiChild(typeof (ElementBrowserForm)))
            {
                // Open the element Browser form.
                ElementBrowserForm form = new ElementBrowserForm(mainForm, Context.Project);
                // Setting the MDI parent before Show makes the browser open as a child window of
                // the main form.
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
