using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Renames a role (a column) of a matrix; undo puts back the name read when the command ran.
    /// </summary>
    public class RenameRoleCommand : Command
    {
        private readonly MatrixColumnHeader column;
        private readonly string newName;
        private string oldName;

        public RenameRoleCommand(Matrix matrix, MatrixColumnHeader column, string name)
            : base(matrix)
        {
            this.column = column;
            newName = name;
        }

        public override Command Execute()
        {
            oldName = column.Name;
            column.Name = newName;
            return this;
        }

        public override void Undo()
        {
            column.Name = oldName;
        }

        public override void Redo()
        {
            column.Name = newName;
        }
    }
}
