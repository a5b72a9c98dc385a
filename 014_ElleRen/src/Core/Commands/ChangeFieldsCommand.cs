using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.SysML2.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets the SysML fields of an element from the edited list (each edited field mapped to the field it replaces, null for a new one); undo gives back the former fields with their former values.
    /// </summary>
    public class ChangeFieldsCommand : ChangeFieldListCommand<SysMLField>
    {
        private readonly IElementWithSysMLFields element;

        public ChangeFieldsCommand(IElementWithSysMLFields element, Dictionary<SysMLField, SysMLField> newToOriginalMapping)
            : base(element, newToOriginalMapping)
        {
            this.element = element;
        }

        protected override IList<SysMLField> Fields => element.SysMLFields;

        protected override void SetFields(IEnumerable<SysMLField> fields) => element.SetSysMLFields(fields);

        protected override SysMLField Copy(SysMLField field) => new SysMLField(field, false);
    }
}
