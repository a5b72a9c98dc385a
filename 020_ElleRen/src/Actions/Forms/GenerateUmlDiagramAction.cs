/*
 * Lets the user build a UML diagram for the context folder in a modal dialog, then adds the result
 * to that folder through a project command and opens it.
 */
namespace ElleRen.Actions.Forms
{
    using System.Windows.Forms;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Commands;
    using ElleRen.Dialogs.DiagramGeneration.UML;

    public class GenerateUmlDiagramAction : ApplicationAction
    {
        public GenerateUmlDiagramAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var folder = this.Context.Processor.GetOrCreateContextFolder();

            if (folder == null)
            {
                // A null folder ends the action before any dialog is shown.
                return;
            }

            var form = new UmlGenerationForm(folder);

            if (form.ShowDialog() == DialogResult.OK)
            {
                var result = form.DiagramResult;
                // The diagram is added through Execute first, and only then does Navigate open it.
                this.Context.Project.Execute(new AddDiagramCommand(folder, result));
                this.Context.Processor.Navigate(result);
            }
        }
    }
}
