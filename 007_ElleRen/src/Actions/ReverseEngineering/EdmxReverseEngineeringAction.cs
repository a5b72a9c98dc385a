/*
 * Shows the EDMX import dialog for the current project and context folder, then navigates to the
 * diagrams the import created; the using block disposes the dialog.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Dialogs.Importing.Edmx;

namespace ElleRen.Actions.ReverseEngineering
{
    public class EdmxReverseEngineeringAction : ApplicationAction
    {
        public EdmxReverseEngineeringAction(CommandContext context) : base(context)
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
                    // Take(7) navigates to at most the first seven created diagrams; any further
                    // ones are not opened.
                    foreach (Diagram createdDiagram in form.CreatedDiagrams.Take(7))
                        Context.Processor.Navigate(createdDiagram);
                }
            }
        }
    }
}
