/*
 * Database selection form contract: a connection string to read or set, and modal display with its
 * dialog result.
 */
using System.Windows.Forms;

namespace ElleRen.Dialogs.Importing.Databases
{
    public interface IDatabaseSelectionForm
    {
        string ConnectionString { get; set; }

        DialogResult DialogResult { get; }
        DialogResult ShowDialog();
    }
}
