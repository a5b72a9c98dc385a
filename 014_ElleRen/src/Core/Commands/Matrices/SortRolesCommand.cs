using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Diagrams.Matrices;

namespace ElleRen.Core.Commands.Matrices
{
    /// <summary>
    /// Sorts the roles (columns) of a matrix by name; undo puts back the former order.
    /// </summary>
    public class SortRolesCommand : MatrixHeadersCommand
    {
        private readonly SortType sortType;

        public SortRolesCommand(Matrix matrix, SortType sortType)
            : base(matrix)
        {
            this.sortType = sortType;
        }

        protected override void Change()
        {
            IEnumerable<MatrixColumnHeader> columns = sortType == SortType.Ascending
                ? Matrix.ColumnHeaders.OrderBy(x => x.Name)
                : Matrix.ColumnHeaders.OrderByDescending(x => x.Name);
            Matrix.ReplaceColumnHeaders(columns.ToList());
        }
    }
}
