using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Commands.TypeProcessing
{
    /// <summary>
    /// Gives a typed field the custom type of the name, which the project's type manager makes
    /// when it knows no type of that name (the in-place editor's answer to an unknown type). Undo
    /// gives the field its old type back; the custom type stays in the project's custom types.
    /// </summary>
    public class CreateAndSetNewCustomTypeCommand : Command
    {
        private readonly TypeManager typeManager;
        private readonly string typeName;
        private UmlType newType;
        private UmlType oldType;

        public ITypedField Field
        {
            get { return (ITypedField)Parameter; }
        }

        public CreateAndSetNewCustomTypeCommand(TypeManager typeManager, ITypedField field, string typeName)
            : base(field)
        {
            this.typeManager = typeManager;
            this.typeName = typeName;
        }

        public override Command Execute()
        {
            oldType = Field.Type;
            newType = typeManager.GetTypeByName(typeName, true);
            Redo();
            return this;
        }

        public override void Undo()
        {
            Field.Type = oldType;
        }

        public override void Redo()
        {
            Field.Type = newType;
        }
    }
}
