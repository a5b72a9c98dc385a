/*
 * Contract for handling a mouse wheel event passed in as MouseEventArgs.
 */
using System.Windows.Forms;

namespace GarreTix.Common.Gui.Scrollable;

public interface IGlobalScrollable
{
    void ProcessMouseWheel(MouseEventArgs e);
}
