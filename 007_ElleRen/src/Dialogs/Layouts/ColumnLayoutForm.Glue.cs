/*
 * Declares the controls of the column layout dialog: four numeric boxes with their labels, plus OK
 * and Cancel buttons. InitializeComponent creates them, and GetFormResult reads the numeric values
 * in a fixed order.
 */
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Dialogs.Layouts
{
	/// <summary>
	/// UI generated for column layout options.
	/// </summary>
	public partial class ColumnLayoutForm
	{
		private ThemedNumericUpDown offsetXNumericUpDown;

		private System.Windows.Forms.Label offsetXLabel;

		private System.Windows.Forms.Label offsetYLabel;

		private ThemedNumericUpDown offsetYNumericUpDown;

		private System.Windows.Forms.Button okButton;

		private System.Windows.Forms.Button cancelButton;

		private System.Windows.Forms.Label maximumHeightLabel;

		private ThemedNumericUpDown maximumHeightNumericUpDown;
		private System.Windows.Forms.Label minimumColumnWidthlabel;
		private ThemedNumericUpDown minimumColumnWidthNumericUpDown;
	}
}
