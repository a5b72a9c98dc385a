/*
 * Shows a modal dialog that collects circular layout options and hands them to the command
 * processor as an ordered argument array. RetrieveArguments shows the form. Pressing OK (or Enter,
 * through AcceptButton) runs OkButton_Click, which copies the control values into resultArguments
 * before ShowDialog returns OK. The form disposes itself after a single RetrieveArguments call, so
 * each retrieval needs a new instance.
 */
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Layouts
{
	/// <summary>
	/// Form for defining options for circular layouts.
	/// </summary>
	public partial class CircularLayoutForm : DialogForm, ICommandArgumentRetriever, ILocalizable
	{
		/// <summary>
		/// This property holds class members which represent the current result of the GUI.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<CommandArgument> ResultArguments
		{
			get { return resultArguments; }
			set { resultArguments = value; }
		}

		/// <see cref="ILocalizable.LocalizedFormName"/>
		public override string LocalizedFormName { get { return "CircularLayoutForm"; } }

		/// <summary>
		/// Starts empty and is filled only by OkButton_Click. RetrieveArguments returns it only
		/// when the dialog result is OK.
		/// </summary>
		private List<CommandArgument> resultArguments = new List<CommandArgument>();

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The default constructor.
		/// </summary>
		public CircularLayoutForm()
		{
			InitializeComponent();
			InitializeScalingAndTheme();

			ApplyLocalization();

			// Must run after InitializeComponent, because the combo box has to exist by then.
			// Straight is the item selected at first.
			CommonUIPartsHelper.BindConnectorTypes(connectorTypeComboBox, LineStyle.Straight);
		}

		/// <summary>
		/// Handling the click event for the ok button.
		/// </summary>
		/// <param name="sender">The caller of this event handler.</param>
		/// <param name="e">The event arguments.</param>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "ElleRen.Dialogs.CircularLayoutForm.GetFormResult", Justification = "The result isn't used at all.")]

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Get all form values.
			resultArguments = GetFormResult();
		}

		/// <summary>
		/// Retrieve all values of the form and put them into a list so the command can be sent to the processor.
		/// </summary>
		/// <returns>A list of objects containing form information.</returns>
		private List<CommandArgument> GetFormResult()
		{
			// The argument order is fixed: circle count as int, then start radius and radius
			// offset as float, then the line style. With the designer defaults (circles 1, start
			// radius 0, offset 150), the arguments are 1, 0f, 150f and the chosen style.
			List<CommandArgument> argumentList = new List<CommandArgument>();

			argumentList.Add(new CommandArgument((int)circlesNumericUpDown.Value));
			argumentList.Add(new CommandArgument((float)startRadiusNumericUpDown.Value));
			argumentList.Add(new CommandArgument((float)radiusOffsetNumericUpDown.Value));
			argumentList.Add(new CommandArgument(GetConnectorType()));

			return argumentList;
		}

		private LineStyle GetConnectorType()
		{
			// When the check box is cleared, this returns the enum's zero value, whatever the
			// combo box shows.
			if(convertConnectorsCheckBox.Checked)
				return connectorTypeComboBox.GetSelectedObjectItemValue<LineStyle>();
			else
				return default(LineStyle);
		}

		/// <see cref="ICommandArgumentRetriever.RetrieveArguments"/>
		public CommandArgument[] RetrieveArguments(ApplicationCommandProcessor processor)
		{
			try
			{
				// Returns a copy of the list built on OK. Cancel, Escape or the close box all
				// yield null.
				if(ShowDialog(processor.MainApplicationForm) == DialogResult.OK)
					return resultArguments.ToArray();

				return null;
			}
			finally
			{
				// Runs on OK, on cancel and when an exception is thrown, so this instance cannot
				// be shown again.
				Dispose();
			}
		}

		///<summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned here, so only the base form's disposal normally does
			// any work.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Visual Studio Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			startRadiusNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
			startRadiusLabel = new System.Windows.Forms.Label();
			radiusOffsetLabel = new System.Windows.Forms.Label();
			radiusOffsetNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
			okButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
			circlesLabel = new System.Windows.Forms.Label();
			circlesNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
			convertConnectorsCheckBox = new System.Windows.Forms.CheckBox();
			connectorTypeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			((System.ComponentModel.ISupportInitialize)(startRadiusNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(radiusOffsetNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(circlesNumericUpDown)).BeginInit();
			SuspendLayout();
			// 
			// startRadiusNumericUpDown
			// 
			startRadiusNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			startRadiusNumericUpDown.Location = new System.Drawing.Point(163, 38);
			startRadiusNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			startRadiusNumericUpDown.Name = "startRadiusNumericUpDown";
			startRadiusNumericUpDown.Size = new System.Drawing.Size(120, 20);
			startRadiusNumericUpDown.TabIndex = 3;
			// 
			// startRadiusLabel
			// 
			startRadiusLabel.AutoSize = true;
			startRadiusLabel.Location = new System.Drawing.Point(12, 40);
			startRadiusLabel.Name = "startRadiusLabel";
			startRadiusLabel.Size = new System.Drawing.Size(76, 13);
			startRadiusLabel.TabIndex = 2;
			startRadiusLabel.Text = "##StartRadius";
			// 
			// radiusOffsetLabel
			// 
			radiusOffsetLabel.AutoSize = true;
			radiusOffsetLabel.Location = new System.Drawing.Point(12, 66);
			radiusOffsetLabel.Name = "radiusOffsetLabel";
			radiusOffsetLabel.Size = new System.Drawing.Size(82, 13);
			radiusOffsetLabel.TabIndex = 4;
			radiusOffsetLabel.Text = "##RadiusOffset";
			// 
			// radiusOffsetNumericUpDown
			// 
			radiusOffsetNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			radiusOffsetNumericUpDown.Location = new System.Drawing.Point(163, 64);
			radiusOffsetNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			radiusOffsetNumericUpDown.Name = "radiusOffsetNumericUpDown";
			radiusOffsetNumericUpDown.Size = new System.Drawing.Size(120, 20);
			radiusOffsetNumericUpDown.TabIndex = 5;
			radiusOffsetNumericUpDown.Value = new decimal(new int[] { 150, 0, 0, 0 });
			// 
			// okButton
			// 
			okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(127, 135);
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.TabIndex = 8;
			okButton.Text = "%%Buttons.OK";
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += OkButton_Click;
			// 
			// cancelButton
			// 
			cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Location = new System.Drawing.Point(208, 135);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 9;
			cancelButton.Text = "%%Buttons.Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// circlesLabel
			// 
			circlesLabel.AutoSize = true;
			circlesLabel.Location = new System.Drawing.Point(12, 14);
			circlesLabel.Name = "circlesLabel";
			circlesLabel.Size = new System.Drawing.Size(52, 13);
			circlesLabel.TabIndex = 0;
			circlesLabel.Text = "##Circles";
			// 
			// circlesNumericUpDown
			// 
			circlesNumericUpDown.Location = new System.Drawing.Point(163, 12);
			circlesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			circlesNumericUpDown.Name = "circlesNumericUpDown";
			circlesNumericUpDown.Size = new System.Drawing.Size(120, 20);
			circlesNumericUpDown.TabIndex = 1;
			circlesNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// convertConnectorsCheckBox
			// 
			convertConnectorsCheckBox.AutoSize = true;
			convertConnectorsCheckBox.Checked = true;
			convertConnectorsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			convertConnectorsCheckBox.Location = new System.Drawing.Point(13, 92);
			convertConnectorsCheckBox.Name = "convertConnectorsCheckBox";
			convertConnectorsCheckBox.Size = new System.Drawing.Size(131, 17);
			convertConnectorsCheckBox.TabIndex = 6;
			convertConnectorsCheckBox.Text = "##ConvertConnectors";
			convertConnectorsCheckBox.UseVisualStyleBackColor = true;
			// 
			// connectorTypeComboBox
			// 
			connectorTypeComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			connectorTypeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
			connectorTypeComboBox.Location = new System.Drawing.Point(163, 90);
			connectorTypeComboBox.Name = "connectorTypeComboBox";
			connectorTypeComboBox.Size = new System.Drawing.Size(120, 21);
			connectorTypeComboBox.TabIndex = 7;
			// 
			// CircularLayoutForm
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(295, 170);
			Controls.Add(convertConnectorsCheckBox);
			Controls.Add(connectorTypeComboBox);
			Controls.Add(circlesLabel);
			Controls.Add(circlesNumericUpDown);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			Controls.Add(radiusOffsetLabel);
			Controls.Add(radiusOffsetNumericUpDown);
			Controls.Add(startRadiusLabel);
			Controls.Add(startRadiusNumericUpDown);
			MaximizeBox = false;
			MinimizeBox = false;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Name = "CircularLayoutForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "CircularLayoutForm";
			((System.ComponentModel.ISupportInitialize)(startRadiusNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(radiusOffsetNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(circlesNumericUpDown)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
