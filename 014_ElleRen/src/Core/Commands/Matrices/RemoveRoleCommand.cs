using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Removes a role (a column) from a matrix; undo puts it back in its place.
    /// </summary>
    public class RemoveRoleCommand : MatrixHeadersCommand
    {
        private readonly MatrixColumnHeader column;

        public RemoveRoleCommand(Matrix matrix, MatrixColumnHeader column)
            : base(matrix)
        {
            this.column = column;
        }

        protected override void Change()
        {
            Matrix.RemoveColumn(column);
        }
    }
}
