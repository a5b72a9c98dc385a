/*
 * When the context selection is not empty, asks for confirmation and builds a command that deletes
 * the selected model elements from their project; an empty selection or any answer other than Yes
 * gives null.
 */
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Questions;

namespace ElleRen.Actions
{
    public class DeleteElementsFromProjectAction : CommandBuilderAction
    {
        public DeleteElementsFromProjectAction(CommandContext context) : base(context)
        {
            
        }

        public override Command BuildCommand()
        {
            if(!Context.Processor.ContextSelection.IsEmpty())
            {
                var names = Context.Processor.ContextSelection.GetSelectedModelElements();
                IModelElement firstElement = names.FirstOrDefault();
                // The project comes from the first selected model element if it implements
                // IProjectOwned; otherwise, including when no model element is selected, the
                // context's project is used.
                Core.Projecting.Project project = (firstElement as IProjectOwned)?.Project;
                if(project == null)
                {
                    project = Context.Project;
                }
                // The dialog receives the selection's Elements, while the command below receives
                // the model elements gathered above.
                using (var form = new DeleteFromProjectForm(project, Context.Processor.ContextSelection.Elements))
                {
                    form.Owner = Context.Processor.MainApplicationForm as System.Windows.Forms.Form;
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        return new Core.Commands.DeleteFromProjectCommand(names, project, false);
                    }
                }
            }
            return null;
        }
    }
}
