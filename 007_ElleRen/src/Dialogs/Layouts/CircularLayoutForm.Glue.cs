/*
 * Declares the controls of the circular layout dialog. InitializeComponent in the other part of
 * the class creates them, and GetFormResult reads the three numeric boxes, the check box and the
 * combo box.
 */
using GarreTix.Controls.ThemedControls;

using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;

namespace ElleRen.Dialogs.Layouts
{
	/// <summary>
	/// UI generated for circular layout options currently.
	/// </summary>
	public partial class CircularLayoutForm
	{
		private ThemedNumericUpDown startRadiusNumericUpDown;

		private System.Windows.Forms.Label startRadiusLabel;
		private System.Windows.Forms.Label radiusOffsetLabel;

		private ThemedNumericUpDown radiusOffsetNumericUpDown;

		private System.Windows.Forms.Button okButton;

		private System.Windows.Forms.Button cancelButton;

		private System.Windows.Forms.Label circlesLabel;

		private ThemedNumericUpDown circlesNumericUpDown;

		/// <summary>
		/// When this box is cleared, the combo box choice is ignored and default(LineStyle) is sent
		/// instead.
		/// </summary>
		private System.Windows.Forms.CheckBox convertConnectorsCheckBox;
		private ThemedComboBox connectorTypeComboBox;
	}
}
