using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Sorts the tasks (rows) of a matrix by name; undo puts back the former order.
    /// </summary>
    public class SortTasksCommand : MatrixHeadersCommand
    {
        private readonly SortType sortType;

        public SortTasksCommand(Matrix matrix, SortType sortType)
            : base(matrix)
        {
            this.sortType = sortType;
        }

        protected override void Change()
        {
            IEnumerable<MatrixRowHeader> rows = sortType == SortType.Ascending
                ? Matrix.RowHeaders.OrderBy(x => x.Name)
                : Matrix.RowHeaders.OrderByDescending(x => x.Name);
            Matrix.ReplaceRowHeaders(rows.ToList());
        }
    }
}
