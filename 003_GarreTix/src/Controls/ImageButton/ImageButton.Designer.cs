using System.ComponentModel;
using System.Windows.Forms;

namespace GarreTix.Controls.ImageButton;

public partial class ImageButton
{
	private IContainer components;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		AutoScaleMode = AutoScaleMode.None;
	}
}
