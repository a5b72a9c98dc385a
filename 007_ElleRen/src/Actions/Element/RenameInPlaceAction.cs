using System.Linq;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Element
{
    /// <summary>
    /// Starts editing the name of the selected element on the diagram (Rename), or the text of the
    /// selected field (RenameField), in place, as the F2 key does.
    /// </summary>
    public class RenameInPlaceAction : ApplicationAction
    {
        private readonly bool field;

        public RenameInPlaceAction(CommandContext context, bool field)
            : base(context)
        {
            this.field = field;
        }

        protected override void PerformAction()
        {
            if (Context.Processor.ContextDiagramEditor is not SimDiagramControl control)
                return;

            var concreteField = Context.Processor.ContextSelection?.ConcreteFields.FirstOrDefault();
            if (field && concreteField != null)
                control.SelectAndEdit(concreteField.Owner, concreteField.Field);
            else if (!field && Context.Element != null)
                control.SelectAndEdit(Context.Element);
        }
    }
}
