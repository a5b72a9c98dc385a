using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Renames a task (a row) of a matrix; undo puts back the name read when the command ran.
    /// </summary>
    public class RenameTaskCommand : Command
    {
        private readonly MatrixRowHeader row;
        private readonly string newName;
        private string oldName;

        public RenameTaskCommand(Matrix matrix, MatrixRowHeader row, string name)
            : base(matrix)
        {
            this.row = row;
            newName = name;
        }

        public override Command Execute()
        {
            oldName = row.Name;
            row.Name = newName;
            return this;
        }

        public override void Undo()
        {
            row.Name = oldName;
        }

        public override void Redo()
        {
            row.Name = newName;
        }
    }
}
