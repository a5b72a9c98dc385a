using System.Windows.Forms;

namespace ElleRen.Utils
{
    /// <summary>
    /// Provides some utilities methods for the <see cref="DataGridView"/> type.
    /// </summary>
    public static class DataGridViewUtils
    {
        /// <summary>
        /// Removes all selected rows from <see cref="DataGridView"/>.
        /// </summary>
        /// <param name="grid"><see cref="DataGridView"/> argument.</param>
        public static void RemoveAllSelected(DataGridView grid)
        {
            // Rows are removed while SelectedRows is being enumerated; the new-row placeholder
            // can't be removed, so it is skipped.
            if (grid.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    if (row.IsNewRow == false)
                    {
                        grid.Rows.Remove(row);
                    }
                }
            }
        }
    }
}
