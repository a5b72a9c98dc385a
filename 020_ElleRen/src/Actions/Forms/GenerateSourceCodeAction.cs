/*
 * Opens the source-code generation settings dialog for the project, passing the currently open
 * diagrams, and shows it modally over the main form.
 */
namespace ElleRen.Actions.Forms
{
    using System.Windows.Forms;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Dialogs.Generating.SourceCode;

    public class GenerateSourceCodeAction : ApplicationAction
    {
        public GenerateSourceCodeAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var form = new SettingsForm(this.Context.Project, this.Context.Processor.GetOpenDiagrams());

            // The as cast passes null as the owner when the main form is not a Form.
            form.ShowDialog(this.Context.Processor.MainApplicationForm as Form);
        }
    }
}
