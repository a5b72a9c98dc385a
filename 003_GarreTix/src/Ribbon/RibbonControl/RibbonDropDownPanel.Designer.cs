using System.ComponentModel;
using System.Windows.Forms;

namespace GarreTix.Ribbon.RibbonControl;

public partial class RibbonDropDownPanel {
	private IContainer components;

	protected override void Dispose(bool disposing) {
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		components = new Container();
	}
}
