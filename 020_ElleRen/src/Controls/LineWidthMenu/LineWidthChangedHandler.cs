/*
 * Delegate type for handlers of a line width change carrying LineWidthChangeArgs.
 */
namespace ElleRen.Controls.LineWidthMenu
{
    public delegate void LineWidthChangedHandler(object sender, LineWidthChangeArgs e);
}
