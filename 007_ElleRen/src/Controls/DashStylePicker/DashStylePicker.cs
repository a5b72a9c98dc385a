/*
 * Handler signature for dash style change notifications carrying DashStyleChangeArgs.
 */
using System.Windows.Forms;

namespace ElleRen.Controls.DashStylePicker
{
    public delegate void DashStyleChangedHandler(object sender, DashStyleChangeArgs e);
}
