/*
 * Opens the field editor dialog for the context field, and gives it the owning element's
 * specification and the main window as its parent.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.DiagramControl;

namespace ElleRen.Actions.Field
{
    public class FieldPropertiesAction : ApplicationAction
    {
        #region Constructors
        public FieldPropertiesAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods

        protected override void PerformAction()
        {
            ConcreteField theField = Context.ContextField;
            // With no context field the action does nothing. If the main window is not a Form, the
            // editor receives a null parent.
            if (theField != null)
            {
                FieldEditorDialogs.ShowEditorFor(
                    theField.Field,
                    theField.Owner.Specification,
                    Context.Processor.MainApplicationForm as System.Windows.Forms.Form);
            }
        }
        #endregion
    }
}
