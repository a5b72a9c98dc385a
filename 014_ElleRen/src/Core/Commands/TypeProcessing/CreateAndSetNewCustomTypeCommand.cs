using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Commands.TypeProcessing
{
    /// <summary>
    /// Gives a typed field the custom type of the name, which the project's type manager makes
    /// when the command runs and it knows no type of that name (the in-place editor's answer to an
    /// unknown type). Undo gives the field its old type back; the custom type stays in the
    /// project's custom types.
    /// </summary>
    public class CreateAndSetNewCustomTypeCommand : ChangeFieldTypeCommand
    {
        private readonly TypeManager typeManager;
        private readonly string typeName;

        public CreateAndSetNewCustomTypeCommand(TypeManager typeManager, ITypedField field, string typeName)
            : base(null, field, null)
        {
            this.typeManager = typeManager;
            this.typeName = typeName;
        }

        protected override UmlType ResolveType()
        {
            return typeManager.GetTypeByName(typeName, true);
        }
    }
}
