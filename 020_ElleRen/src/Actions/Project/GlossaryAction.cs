/*
 * Opens the project glossary in a new MDI child of the main form.
 */
namespace ElleRen.Actions.Project
{
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Forms.ProjectGlossary;

    public class GlossaryAction : ApplicationAction
    {
        public GlossaryAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var mainFormFrame = (MainForm)base.Context.Processor.MainApplicationForm;

            // No open glossary window is looked for first, so each run opens another one.
            var form = new GlossaryForm(mainFormFrame, base.Context.Project.Glossary) { MdiParent = mainFormFrame };

            form.Show();
        }
    }
}
