/*
 * Lets the user swap the model element behind the context's diagram element for another model
 * element of the same runtime type. A confirmed choice that differs from the current one is run as
 * a replace command through the project.
 */
namespace ElleRen.Actions
{
    using System.Linq;
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.Dialogs.Pickers;
    using ElleRen.ProjectTreeCreation;

    public class ReplaceElementModelAction : ApplicationAction
    {
        public ReplaceElementModelAction(CommandContext context)
            : base(context)
        {
        }

        protected override void PerformAction()
        {
            var diagramElement = this.Context.Element;
            var oldModelElement = this.Context.Element.ModelElement;

            ElementPickerForm form = new ElementPickerForm(this.Context.Project, false);
            // Only candidates whose runtime type equals the current model's exactly are offered,
            // so subclasses are excluded.
            form.Filter = delegate(IModelElement x) { return x.GetType() == oldModelElement.GetType(); };
            // Preselects an element with the same name and type but a different model, or nothing
            // when none exists.
            form.SelectedDiagramElement = this.Context.Project.GetConcreteElementsByName(diagramElement.Name, diagramElement.GetType())
                .FirstOrDefault(x => x.ModelElement != oldModelElement);

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var modelElement = form.SelectedModelElement;
                // Picking the current model again issues no command.
                if (modelElement != oldModelElement)
                {
                    this.Context.Project.Execute(new ElleRen.Core.Commands.PropertiesCommands.ReplaceElementModelCommand(diagramElement, modelElement));
                }
            }
        }
    }
}
