using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Gives an index of an ERD entity the values of its edited copy; undo puts back the values it had.
    /// </summary>
    public class ChangeErdIndexCommand : ChangeFieldCommand<ErdEntityIndex>
    {
        public ChangeErdIndexCommand(DiagramItems.Erd.IErdEntity owner, ErdEntityIndex field, ErdEntityIndex editedField)
            : base(owner, field, editedField)
        {
        }

        protected override ErdEntityIndex Copy(ErdEntityIndex field) => new ErdEntityIndex(field);
    }
}
