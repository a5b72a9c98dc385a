/*
 * Implemented by controls that accept mouse wheel events forwarded to them.
 */
using System.Windows.Forms;

namespace ElleRen.Gui
{
	public interface IGlobalScrollable
	{
		void ProcessMouseWheel(MouseEventArgs e);
	}
}
