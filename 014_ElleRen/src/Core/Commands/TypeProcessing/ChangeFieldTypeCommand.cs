using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Commands.TypeProcessing
{
    /// <summary>
    /// Gives a typed field (an attribute, a parameter ...) another type, as the fix of an unknown
    /// type that the in-place editor offers; the element showing the field is laid out again.
    /// </summary>
    public class ChangeFieldTypeCommand : Command
    {
        private readonly ConcreteDiagramElementBase owner;
        private UmlType newType;
        private UmlType oldType;

        public ITypedField Field
        {
            get { return (ITypedField)Parameter; }
        }

        public ChangeFieldTypeCommand(ConcreteDiagramElementBase owner, ITypedField field, UmlType type)
            : base(field)
        {
            this.owner = owner;
            this.newType = type;
        }

        /// <summary>The type the field gets, found when the command runs.</summary>
        protected virtual UmlType ResolveType()
        {
            return newType;
        }

        public override Command Execute()
        {
            oldType = Field.Type;
            newType = ResolveType();
            Redo();
            return this;
        }

        public override void Undo()
        {
            Field.Type = oldType;
            owner?.RefreshLayout();
        }

        public override void Redo()
        {
            Field.Type = newType;
            owner?.RefreshLayout();
        }
    }
}
