/*
 * Lets the user pick another model element of the same runtime type to back the context diagram
 * element, then executes a ReplaceElementModelCommand. The active model is the context's model
 * element, or the diagram element's own when that is null, and nothing happens without both.
 * Picking the same model again executes nothing.
 */
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.Projecting;
using ElleRen.Core.CommandProcessing;
using ElleRen.Dialogs.Pickers;
using ElleRen.ProjectTreeCreation;
using ElleRen.Core.Commands.PropertiesCommands;

namespace ElleRen.Actions
{
    public class ReplaceElementModelAction : ApplicationAction
    {
        public ReplaceElementModelAction(CommandContext context)
            : base(context)
        {

        }

        protected override void PerformAction()
        {
            IConcreteDiagramElement element = Context.Element;
            IModelElement activeModelElement = Context.ModelElement ?? element?.ModelElement;

            if (element != null && activeModelElement != null)
            {
                using (ElementPickerForm form = new ElementPickerForm(Context.Project, false))
                {
                    form.Owner = Context.Processor.MainApplicationForm as Form;
                    form.Filter = new ProjectItemFilter(x => x?.GetType() == activeModelElement?.GetType());
                    // Preselects the first diagram element in the project with the same name and
                    // type whose model differs from the active one, or none if there is no such
                    // element.
                    form.SelectedDiagramElement = Context.Project.GetConcreteElementsByName(element.Name, element.GetType()).FirstOrDefault(x => x.ModelElement != activeModelElement);

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        IModelElement newModel = form.SelectedModelElement;

                        if (newModel != activeModelElement)
                        {
                            Context.Project.Execute(new ReplaceElementModelCommand(element, newModel));
                        }
                    }
                }
            }
        }
    }
}
