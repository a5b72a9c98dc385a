/*
 * Opens the editor dialog for the context field, passing the field and its owner. It does nothing
 * when there is no context field.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.DiagramControl;

namespace ElleRen.Actions.Field
{
    public class FieldPropertiesAction : ApplicationAction
    {
        public FieldPropertiesAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            ConcreteField concreteField = Context.ContextField;
            if (concreteField != null)
            {
                FieldEditorDialogs.ShowEditorFor(concreteField.Field, concreteField.Owner);
            }
        }
    }
}
