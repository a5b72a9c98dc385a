/*
 * Delegate type for handlers of a dash style change carrying DashStyleChangeArgs.
 */
using System.Drawing.Drawing2D;

namespace ElleRen.Controls.DashStylePicker
{
    public delegate void DashStyleChangedHandler(object sender, DashStyleChangeArgs e);
}
