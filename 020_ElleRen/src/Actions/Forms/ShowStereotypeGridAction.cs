/*
 * Shows the element stereotype grid as an MDI child of the main window, activating an open
 * instance instead of creating a second one. Nothing opens when the main application form is not a
 * MainForm.
 */
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Model.Packages;
using ElleRen.Forms;
using ElleRen.Forms.ElementGrids;

namespace ElleRen.Actions.Forms
{
    /// <summary>
    /// Open element stereotype grid.
    /// </summary>
    public class ShowStereotypeGridAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ShowStereotypeGridAction(CommandContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // activate if opened
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            // FindAndActivateMdiChild returns true when it found and activated an open grid, which
            // skips creation.
            if (mainForm != null && !mainForm.FindAndActivateMdiChild(typeof (ElementStereotypeGridForm)))
            {
                // Open the stereotype grid form.
                ElementStereotypeGridForm form = new ElementStereotypeGridForm(mainForm, Context.Project);
                // Setting MdiParent before Show makes the grid open inside the main window.
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
