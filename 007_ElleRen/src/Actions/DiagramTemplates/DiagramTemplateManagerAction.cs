/*
 * Opens the diagram template manager as an MDI child of the main window, and reuses a manager
 * window that is already open instead of creating a second one.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Forms;

namespace ElleRen.Actions.DiagramTemplates
{
    public class DiagramTemplateManagerAction : ApplicationAction
    {
        public DiagramTemplateManagerAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            MainForm mainForm = (MainForm)Context.Processor.MainApplicationForm;
            // When FindAndActivateMdiChild returns false, no manager window exists yet, so only
            // then is a new one built for the current project.
            if (!mainForm.FindAndActivateMdiChild(typeof(DiagramTemplateManagerForm)))
            {
                DiagramTemplateManagerForm dlg = new DiagramTemplateManagerForm(mainForm, Context.Project);
                dlg.MdiParent = mainForm;
                dlg.Show();
            }
        }
    }
}
