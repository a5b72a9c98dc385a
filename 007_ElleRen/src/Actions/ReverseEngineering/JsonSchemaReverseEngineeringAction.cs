/*
 * Runs the JSON Schema import dialog for the current project and context folder; an OK result
 * opens the diagrams it created, and the dialog is disposed afterwards.
 */
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.JsonSchema;

namespace ElleRen.Actions.ReverseEngineering
{
    public class JsonSchemaReverseEngineeringAction : ApplicationAction
    {
        public JsonSchemaReverseEngineeringAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            using (ImportForm form = new ImportForm(Context.Project, Context.ContextFolder))
            {
                form.Owner = Context.Processor.MainApplicationForm as Form;
                form.Project = Context.Project;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Navigation is capped at seven diagrams by Take(7); the rest stay unopened.
                    foreach (Diagram createdDiagram in form.CreatedDiagrams.Take(7))
                        Context.Processor.Navigate(createdDiagram);
                }
            }
        }
    }
}
