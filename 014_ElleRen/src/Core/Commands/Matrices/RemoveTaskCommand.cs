using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Removes a task (a row) from a matrix; undo puts it back in its place.
    /// </summary>
    public class RemoveTaskCommand : MatrixHeadersCommand
    {
        private readonly MatrixRowHeader row;

        public RemoveTaskCommand(Matrix matrix, MatrixRowHeader row)
            : base(matrix)
        {
            this.row = row;
        }

        protected override void Change()
        {
            Matrix.RemoveRow(row);
        }
    }
}
