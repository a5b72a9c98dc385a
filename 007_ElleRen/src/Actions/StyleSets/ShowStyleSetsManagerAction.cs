/*
 * Brings the style set management window to the front if one is already open among the main form's
 * MDI children; otherwise it creates a new one for the current project.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Dialogs.Styles;

namespace ElleRen.Actions.StyleSets
{
    public class ShowStyleSetsManagerAction : ApplicationAction
    {
        public ShowStyleSetsManagerAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (Context.Processor.MainApplicationForm is MainForm mainForm)
            {
                if (!mainForm.FindAndActivateMdiChild(typeof(StyleSetManagementForm)))
                {
                    // Unlike the other style set actions, this one does not return early when the
                    // project is null.
                    var formEditor = new StyleSetManagementForm(mainForm, Context.Project);
                    formEditor.MdiParent = mainForm;
                    formEditor.Show();
                }
            }

        }
    }
}
