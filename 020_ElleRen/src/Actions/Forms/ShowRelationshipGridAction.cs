using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Model.Packages;
using ElleRen.Forms;
using ElleRen.Forms.ElementGrids;

namespace ElleRen.Actions.Forms
{
    /// <summary>
    /// Open relationship grid from tools menu.
    /// </summary>
    public class ShowRelationshipGridAction : ApplicationAction
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ShowRelationshipGridAction(CommandContext context) : base(context)
        {
        }

        /// <summary>
        /// Perform action.
        /// </summary>
        protected override void PerformAction()
        {
            // activate if opened
            MainForm mainForm = Context.Processor.MainApplicationForm as MainForm;
            // Only one relationship grid is kept open: if one exists it is activated instead of a
            // second being created. Nothing happens when the main form is not a MainForm.
            if (mainForm != null && !mainForm.FindAndActivateMdiChild(typeof (ElementRelationshipGridForm)))
            {
                // Open the relationship grid form.
                ElementRelationshipGridForm form = new ElementRelationshipGridForm(mainForm, Context.Project);
                // Setting the MDI parent before Show makes the grid open as a child window of the
                // main form.
                form.MdiParent = mainForm;
                form.Show();
            }
        }
    }
}
