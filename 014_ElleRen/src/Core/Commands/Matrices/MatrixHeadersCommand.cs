using System.Collections.Generic;
using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// A change of a matrix's tasks (rows) or roles (columns): the headers are read before and after
    /// the change, so undo and redo put back the same header objects in the same order.
    /// </summary>
    public abstract class MatrixHeadersCommand : Command
    {
        private List<MatrixRowHeader> oldRows;
        private List<MatrixColumnHeader> oldColumns;
        private List<MatrixRowHeader> newRows;
        private List<MatrixColumnHeader> newColumns;

        public Matrix Matrix
        {
            get { return (Matrix)Parameter; }
        }

        protected MatrixHeadersCommand(Matrix matrix)
            : base(matrix)
        {
        }

        /// <summary>Makes the change on the matrix.</summary>
        protected abstract void Change();

        public override Command Execute()
        {
            oldRows = new List<MatrixRowHeader>(Matrix.RowHeaders);
            oldColumns = new List<MatrixColumnHeader>(Matrix.ColumnHeaders);
            Change();
            newRows = new List<MatrixRowHeader>(Matrix.RowHeaders);
            newColumns = new List<MatrixColumnHeader>(Matrix.ColumnHeaders);
            return this;
        }

        public override void Undo()
        {
            Matrix.ReplaceRowHeaders(new List<MatrixRowHeader>(oldRows));
            Matrix.ReplaceColumnHeaders(new List<MatrixColumnHeader>(oldColumns));
        }

        public override void Redo()
        {
            Matrix.ReplaceRowHeaders(new List<MatrixRowHeader>(newRows));
            Matrix.ReplaceColumnHeaders(new List<MatrixColumnHeader>(newColumns));
        }
    }
}
