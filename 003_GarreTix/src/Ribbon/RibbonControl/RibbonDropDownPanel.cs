/*
 * Base user control for custom drop-down panels. It passes a chosen result back to the button that
 * opened it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl;

public partial class RibbonDropDownPanel : UserControl, IDropDownPanel {
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public RibbonDropDownButton Button { get; set; }
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public EnhancedDropDownControl Owner { get; set; }
	public Size? DropDownPreferredSize => null;

	public RibbonDropDownPanel() {
		this.InitializeComponent();
		this.DoubleBuffered = true;
	}

	public virtual void DoLayout() {
		return;
	}

	public void SelectResult(object result) {
		// Owner and Button must both be set. The drop-down closes first, then the result goes to
		// the button's ResultSet handling.
		Owner.Close(ToolStripDropDownCloseReason.ItemClicked);
		Button.SetResult(result);
	}
}
