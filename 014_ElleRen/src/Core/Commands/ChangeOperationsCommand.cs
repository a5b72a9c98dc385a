using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Replaces the operations of an element from an editor's mapping of edited operations to the
    /// operations they came from (null for a new one).
    /// </summary>
    public class ChangeOperationsCommand : ChangeFieldListCommand<OperationField>
    {
        private readonly IElementWithOperations element;

        public ChangeOperationsCommand(IElementWithOperations element, Dictionary<OperationField, OperationField> newToOriginalMapping)
            : base(element, newToOriginalMapping)
        {
            this.element = element;
        }

        protected override IList<OperationField> Fields => element.Operations;

        protected override void SetFields(IEnumerable<OperationField> fields) => element.SetOperations(fields);

        protected override OperationField Copy(OperationField field) => new OperationField(field);
    }
}
