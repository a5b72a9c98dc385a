/*
 * Delegate type for handlers of a table change carrying TableChangeArgs.
 */
namespace ElleRen.Controls.TableCreationMenu
{
    public delegate void TableChangedHandler(object sender, TableChangeArgs e);
}
