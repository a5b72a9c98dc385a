using System.Collections.Generic;
using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Sets the roles of a matrix cell (by column and row index); undo puts back the roles the cell
    /// held when the command ran.
    /// </summary>
    public class SetCellCommand : Command
    {
        private readonly int column;
        private readonly int row;
        private readonly List<MatrixRole> newRoles;
        private List<MatrixRole> oldRoles;

        public Matrix Matrix
        {
            get { return (Matrix)Parameter; }
        }

        public SetCellCommand(Matrix matrix, int column, int row, List<MatrixRole> roles)
            : base(matrix)
        {
            this.column = column;
            this.row = row;
            newRoles = new List<MatrixRole>(roles);
        }

        public override Command Execute()
        {
            oldRoles = new List<MatrixRole>(Matrix.GetCell(column, row).Roles);
            Redo();
            return this;
        }

        public override void Undo()
        {
            Matrix.SetCellRoles(column, row, new List<MatrixRole>(oldRoles));
        }

        public override void Redo()
        {
            Matrix.SetCellRoles(column, row, new List<MatrixRole>(newRoles));
        }
    }
}
