/*
 * Collects the settings for a vertical funnel layout in a modal dialog and hands them back as
 * command arguments. RetrieveArguments shows the dialog owned by the processor's main form and
 * disposes it afterwards. OkButton_Click builds the argument list from the controls before the
 * dialog closes with OK. RetrieveArguments returns that list as an array on OK and null otherwise.
 */
using System.ComponentModel;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;
using GarreTix.Localization;
using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Dialogs.Layouts;

/// <summary>
/// "Funnel" layout form - Graphical user interface allowing user
/// to specify how diagram elements should be layouted.
/// </summary>
/// <remarks>
/// Bottom-up or Top-Down.
/// </remarks>
public class VerticalFunnelLayoutForm : DialogForm, ICommandArgumentRetriever, ILocalizable
{
	/// <summary>
	/// Starts empty and is replaced only when OK is clicked.
	/// </summary>
	private List<CommandArgument> resultArguments = [];

	/// <summary>Result arguments.</summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public List<CommandArgument> ResultArguments
	{
		get => resultArguments;
		set => resultArguments = value;
	}

	#region Windows Forms Designer controls

	private ThemedNumericUpDown levelOffsetNumericUpDown;
	private Label levelOffsetLabel;

	private RadioButton topToBottomRadioButton;
	private RadioButton bottomToTopRadioButton;
	private GroupBox directionGroupBox;
	private Label siblingOffsetLabel;
	private ThemedNumericUpDown siblingOffsetNumericUpDown;
	private Button okButton;
	private Button cancelButton;
	private CheckBox convertConnectorsCheckBox;
	private ThemedComboBox connectorTypeComboBox;

	#endregion

	private IContainer components = null;

	/// <summary>Initialize a new instance of VerticalFunnelLayoutForm</summary>
	public VerticalFunnelLayoutForm()
	{
		InitializeComponent();
		InitializeScalingAndTheme();
		ApplyLocalization();
		CommonUIPartsHelper.BindConnectorTypes(connectorTypeComboBox, LineStyle.WithoutCurves);
	}

	/// <inheritdoc />
	public override string LocalizedFormName => "VerticalFunnelLayoutForm";

	private void OkButton_Click(object sender, EventArgs e)
		=> resultArguments = GetFormResult();

	private List<CommandArgument> GetFormResult()
	{
		// The numbered comments mark each argument's position, so reordering the list changes
		// which value sits at each index.
		List<CommandArgument> arguments =
		[
			// 0
			new CommandArgument(bottomToTopRadioButton.Checked),
			// 1
			new CommandArgument((float)levelOffsetNumericUpDown.Value),
			// 2
			new CommandArgument((float)siblingOffsetNumericUpDown.Value),
			// 3
			new CommandArgument(GetConnectorType())
		];

		return arguments;
	}

	private LineStyle GetConnectorType()
	{
		// When conversion is unchecked, the combo's choice is ignored and Unspecified is returned
		// instead.
		if (convertConnectorsCheckBox.Checked)
			return connectorTypeComboBox.GetSelectedObjectItemValue<LineStyle>();
		return LineStyle.Unspecified;
	}

	/// <inheritdoc />
	public CommandArgument[] RetrieveArguments(ApplicationCommandProcessor processor)
	{
		// The using block disposes this form once ShowDialog returns, so an instance can serve
		// only one call.
		using (this)
		{
			// Any result other than OK, such as Cancel or closing the window, gives null rather
			// than an empty array.
			if (ShowDialog(processor.MainApplicationForm) == DialogResult.OK)
				return resultArguments.ToArray();
			return null;
		}
	}

	/// <summary>Clean up any resources being used.</summary>
	/// <param name="disposing">
	/// True if managed resources should be disposed;
	/// otherwise, false.
	/// </param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		levelOffsetNumericUpDown = new ThemedNumericUpDown();
		levelOffsetLabel = new Label();
		topToBottomRadioButton = new RadioButton();
		bottomToTopRadioButton = new RadioButton();
		directionGroupBox = new GroupBox();
		siblingOffsetLabel = new Label();
		siblingOffsetNumericUpDown = new ThemedNumericUpDown();
		okButton = new Button();
		cancelButton = new Button();
		convertConnectorsCheckBox = new CheckBox();
		connectorTypeComboBox = new ThemedComboBox();
		((System.ComponentModel.ISupportInitialize)levelOffsetNumericUpDown).BeginInit();
		directionGroupBox.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)siblingOffsetNumericUpDown).BeginInit();
		SuspendLayout();
		// 
		// levelOffsetNumericUpDown
		// 
		levelOffsetNumericUpDown.Increment = new decimal([10, 0, 0, 0]);
		levelOffsetNumericUpDown.Location = new Point(162, 86);
		levelOffsetNumericUpDown.Maximum = new decimal([10000, 0, 0, 0]);
		levelOffsetNumericUpDown.Minimum = new decimal([1000, 0, 0, int.MinValue]);
		levelOffsetNumericUpDown.Name = "levelOffsetNumericUpDown";
		levelOffsetNumericUpDown.Size = new Size(120, 20);
		levelOffsetNumericUpDown.TabIndex = 2;
		levelOffsetNumericUpDown.Value = new decimal([50, 0, 0, 0]);
		// 
		// levelOffsetLabel
		// 
		levelOffsetLabel.AutoSize = true;
		levelOffsetLabel.Location = new Point(12, 88);
		levelOffsetLabel.Name = "levelOffsetLabel";
		levelOffsetLabel.Size = new Size(75, 13);
		levelOffsetLabel.TabIndex = 1;
		levelOffsetLabel.Text = "##LevelOffset";
		// 
		// topToBottomRadioButton
		// 
		topToBottomRadioButton.AutoSize = true;
		topToBottomRadioButton.Location = new Point(6, 19);
		topToBottomRadioButton.Name = "topToBottomRadioButton";
		topToBottomRadioButton.Size = new Size(104, 17);
		topToBottomRadioButton.TabIndex = 0;
		topToBottomRadioButton.TabStop = true;
		topToBottomRadioButton.Text = "##TopToBottom";
		topToBottomRadioButton.UseVisualStyleBackColor = true;
		// 
		// bottomToTopRadioButton
		// 
		bottomToTopRadioButton.AutoSize = true;
		bottomToTopRadioButton.Location = new Point(6, 42);
		bottomToTopRadioButton.Name = "bottomToTopRadioButton";
		bottomToTopRadioButton.Size = new Size(104, 17);
		bottomToTopRadioButton.TabIndex = 1;
		bottomToTopRadioButton.TabStop = true;
		bottomToTopRadioButton.Text = "##BottomToTop";
		bottomToTopRadioButton.UseVisualStyleBackColor = true;
		// 
		// directionGroupBox
		// 
		directionGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		directionGroupBox.Controls.Add(topToBottomRadioButton);
		directionGroupBox.Controls.Add(bottomToTopRadioButton);
		directionGroupBox.Location = new Point(12, 12);
		directionGroupBox.Name = "directionGroupBox";
		directionGroupBox.Size = new Size(271, 68);
		directionGroupBox.TabIndex = 0;
		directionGroupBox.TabStop = false;
		directionGroupBox.Text = "##Direction";
		// 
		// siblingOffsetLabel
		// 
		siblingOffsetLabel.AutoSize = true;
		siblingOffsetLabel.Location = new Point(12, 114);
		siblingOffsetLabel.Name = "siblingOffsetLabel";
		siblingOffsetLabel.Size = new Size(80, 13);
		siblingOffsetLabel.TabIndex = 3;
		siblingOffsetLabel.Text = "##SiblingOffset";
		// 
		// siblingOffsetNumericUpDown
		// 
		siblingOffsetNumericUpDown.Increment = new decimal([10, 0, 0, 0]);
		siblingOffsetNumericUpDown.Location = new Point(162, 112);
		siblingOffsetNumericUpDown.Maximum = new decimal([10000, 0, 0, 0]);
		siblingOffsetNumericUpDown.Minimum = new decimal([1000, 0, 0, int.MinValue]);
		siblingOffsetNumericUpDown.Name = "siblingOffsetNumericUpDown";
		siblingOffsetNumericUpDown.Size = new Size(120, 20);
		siblingOffsetNumericUpDown.TabIndex = 4;
		siblingOffsetNumericUpDown.Value = new decimal([20, 0, 0, 0]);
		// 
		// okButton
		// 
		okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		okButton.DialogResult = DialogResult.OK;
		okButton.Location = new Point(127, 185);
		okButton.Name = "okButton";
		okButton.Size = new Size(75, 23);
		okButton.TabIndex = 7;
		okButton.Text = "%%Buttons.OK";
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += OkButton_Click;
		// 
		// cancelButton
		// 
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(208, 185);
		cancelButton.Name = "cancelButton";
		cancelButton.Size = new Size(75, 23);
		cancelButton.TabIndex = 8;
		cancelButton.Text = "%%Buttons.Cancel";
		cancelButton.UseVisualStyleBackColor = true;
		// 
		// convertConnectorsCheckBox
		// 
		convertConnectorsCheckBox.AutoSize = true;
		convertConnectorsCheckBox.Checked = true;
		convertConnectorsCheckBox.CheckState = CheckState.Checked;
		convertConnectorsCheckBox.Location = new Point(12, 140);
		convertConnectorsCheckBox.Name = "convertConnectorsCheckBox";
		convertConnectorsCheckBox.Size = new Size(131, 17);
		convertConnectorsCheckBox.TabIndex = 5;
		convertConnectorsCheckBox.Text = "##ConvertConnectors";
		convertConnectorsCheckBox.UseVisualStyleBackColor = true;
		// 
		// connectorTypeComboBox
		// 
		connectorTypeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		connectorTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.Ordinary;
		connectorTypeComboBox.Location = new Point(162, 138);
		connectorTypeComboBox.Name = "connectorTypeComboBox";
		connectorTypeComboBox.Size = new Size(120, 21);
		connectorTypeComboBox.TabIndex = 6;
		// 
		// VerticalFunnelLayoutForm
		// 
		AcceptButton = okButton;
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = cancelButton;
		ClientSize = new Size(295, 220);
		Controls.Add(convertConnectorsCheckBox);
		Controls.Add(connectorTypeComboBox);
		Controls.Add(okButton);
		Controls.Add(cancelButton);
		Controls.Add(siblingOffsetLabel);
		Controls.Add(siblingOffsetNumericUpDown);
		Controls.Add(directionGroupBox);
		Controls.Add(levelOffsetLabel);
		Controls.Add(levelOffsetNumericUpDown);
		MaximizeBox = false;
		MinimizeBox = false;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		Name = "VerticalFunnelLayoutForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "FunnelLayoutForm";
		((System.ComponentModel.ISupportInitialize)levelOffsetNumericUpDown).EndInit();
		directionGroupBox.ResumeLayout(false);
		directionGroupBox.PerformLayout();
		((System.ComponentModel.ISupportInitialize)siblingOffsetNumericUpDown).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion 
}
