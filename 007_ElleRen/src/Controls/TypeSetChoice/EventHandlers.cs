/*
 * Handler signature for type set changes, using plain EventArgs with no data.
 */
namespace ElleRen.Controls.TypeSetChoice
{
    public delegate void TypeSetChangedEventHandler(object sender, System.EventArgs e);
}
