using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Replaces the attributes of an element from an editor's mapping of edited attributes to the
    /// attributes they came from (null for a new one).
    /// </summary>
    public class ChangeAttributesCommand : ChangeFieldListCommand<AttributeField>
    {
        private readonly IElementWithAttributes element;

        public ChangeAttributesCommand(IElementWithAttributes element, Dictionary<AttributeField, AttributeField> newToOriginalMapping)
            : base(element, newToOriginalMapping)
        {
            this.element = element;
        }

        protected override IList<AttributeField> Fields => element.Attributes;

        protected override void SetFields(IEnumerable<AttributeField> fields) => element.SetAttributes(fields);

        protected override AttributeField Copy(AttributeField field) => new AttributeField(field);
    }
}
