/*
 * Opens the project's glossary in a new non-modal MDI child of the main window. It does not search
 * for an already open glossary window, so each run opens another one.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Generation;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Forms.ProjectGlossary;
using ElleRen.ProjectManagement;

namespace ElleRen.Actions.Project
{
    public class GlossaryAction : ApplicationAction
    {
        public GlossaryAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainForm = (MainForm)this.Context.Processor.MainApplicationForm;

            GlossaryForm form = new GlossaryForm(mainForm, this.Context.Project.Glossary);
            form.MdiParent = mainForm;
            form.Show();
        }
    }
}
