using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Gives an attribute of an ERD entity the values of its edited copy; undo puts back the values it had.
    /// </summary>
    public class ChangeErdAttributeCommand : ChangeFieldCommand<ErdEntityAttribute>
    {
        public ChangeErdAttributeCommand(DiagramItems.Erd.IErdEntity owner, ErdEntityAttribute field, ErdEntityAttribute editedField)
            : base(owner, field, editedField)
        {
        }

        protected override ErdEntityAttribute Copy(ErdEntityAttribute field) => new ErdEntityAttribute(field);
    }
}
