/*
 * Shows the documentation generation dialog for the current project as a modal window owned by the
 * main form, and disposes it when it closes.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using System.Windows.Forms;
using ElleRen.Dialogs.Generating.Documentation;

namespace ElleRen.Actions.Forms
{
    public class GenerateDocumentationAction : ApplicationAction
    {
        public GenerateDocumentationAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            using (DocumentationForm dlg = new DocumentationForm(Context.Project))
            {
                // The as cast yields null if the main window is not a Form, which leaves the
                // dialog without an owner.
                Form mainForm = Context.Processor.MainApplicationForm as Form;
                dlg.Owner = mainForm;
                dlg.ShowDialog(mainForm);
            }
        }
    }
}
