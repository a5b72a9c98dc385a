/*
 * Shows the JSON import dialog for the current project and context folder and, on OK, navigates to
 * the diagrams the import produced.
 */
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Importing.Json;

namespace ElleRen.Actions.ReverseEngineering
{
    public class JsonReverseEngineeringAction : ApplicationAction
    {
        public JsonReverseEngineeringAction(CommandContext context) : base(context)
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
                    // Only the first seven diagrams are navigated to; with fewer, each one is
                    // opened, and on cancel none are.
                    foreach (Diagram createdDiagram in form.CreatedDiagrams.Take(7))
                        Context.Processor.Navigate(createdDiagram);
                }
            }
        }
    }

}
