/*
 * A drop-down whose panel size can be set and whose items are exposed.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ElleRen.Gui
{
	public interface IResizableDropDown
	{
		Size DropDownPanelSize { get; set; }
		ToolStripItemCollection Items { get; }
	}
}
