using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Moves a role (a column) of a matrix to another place; undo puts back the former order.
    /// </summary>
    public class MoveRoleCommand : MatrixHeadersCommand
    {
        private readonly MatrixColumnHeader column;
        private readonly int newIndex;

        public MoveRoleCommand(Matrix matrix, MatrixColumnHeader column, int newIndex)
            : base(matrix)
        {
            this.column = column;
            this.newIndex = newIndex;
        }

        protected override void Change()
        {
            Matrix.MoveColumn(column, newIndex);
        }
    }
}
