/*
 * Runs the OpenAPI import dialog for the current project and context folder and, on OK, navigates
 * to the first seven created diagrams.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Dialogs.Importing.OpenApi;

namespace ElleRen.Actions.ReverseEngineering
{
    public class OpenApiReverseEngineeringAction : ApplicationAction
    {
        public OpenApiReverseEngineeringAction(CommandContext context) : base(context)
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
                    // Take on a null sequence throws ArgumentNullException, so a null
                    // CreatedDiagrams skips navigation instead of failing after a successful
                    // import.
                    if (form.CreatedDiagrams != null)
                    {
                        foreach (Diagram createdDiagram in form.CreatedDiagrams.Take(7))
                            Context.Processor.Navigate(createdDiagram);
                    }
                }
            }
        }
    }
}
