using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the receptions of an element from the edited list (each edited reception mapped to the one it replaces, null for a new one); undo gives back the former receptions with their former values.
    /// </summary>
    public class ChangeReceptionsCommand : ChangeFieldListCommand<ReceptionField>
    {
        private readonly IElementWithReceptions element;

        public ChangeReceptionsCommand(IElementWithReceptions element, Dictionary<ReceptionField, ReceptionField> newToOriginalMapping)
            : base(element, newToOriginalMapping)
        {
            this.element = element;
        }

        protected override IList<ReceptionField> Fields => element.Receptions;

        protected override void SetFields(IEnumerable<ReceptionField> fields)
        {
            element.ClearReceptions();
            foreach (ReceptionField field in fields)
                element.AddReception(field);
        }

        protected override ReceptionField Copy(ReceptionField field)
        {
            var copy = new ReceptionField(field.Reception);
            copy.CopyFrom(field, false);
            copy.Visibility = field.Visibility;
            return copy;
        }
    }
}
