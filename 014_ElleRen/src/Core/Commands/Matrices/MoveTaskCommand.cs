using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Moves a task (a row) of a matrix to another place; undo puts back the former order.
    /// </summary>
    public class MoveTaskCommand : MatrixHeadersCommand
    {
        private readonly MatrixRowHeader row;
        private readonly int newIndex;

        public MoveTaskCommand(Matrix matrix, MatrixRowHeader row, int newIndex)
            : base(matrix)
        {
            this.row = row;
            this.newIndex = newIndex;
        }

        protected override void Change()
        {
            Matrix.MoveRow(row, newIndex);
        }
    }
}
