using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems.Fields
{
    /// <summary>The type and size a typed field had before its type was changed; restoring sets them back.</summary>
    public class TypedFieldMemento : BasicMemento
    {
        private readonly ITypedField field;
        private readonly UmlType type;
        private readonly string typeSize;

        public TypedFieldMemento(ITypedField field)
        {
            this.field = field;
            type = field.Type;
            typeSize = field.TypeSize;
        }

        public override void RestoreState()
        {
            field.Type = type;
            if (field.TypeSizeSupported) field.TypeSize = typeSize;
        }
    }
}
