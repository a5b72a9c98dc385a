/*
 * Abstracts a modal form that edits a connection string; it is IDisposable, so callers dispose it
 * after ShowDialog.
 */
using System.Windows.Forms;

namespace ElleRen.Dialogs.Importing.Databases;

public interface IDatabaseSelectionForm : System.IDisposable
{
    Core.CustomLists.ConnectionString ConnectionString { get; set; }
    Form Owner { get; set; }
    DialogResult ShowDialog();
    DialogResult DialogResult { get; }
}
