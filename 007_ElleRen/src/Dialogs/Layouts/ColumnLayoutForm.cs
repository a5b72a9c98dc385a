/*
 * Shows a modal dialog for column layout options and returns them to the command processor as four
 * float arguments. The OK click handler takes a snapshot of the numeric boxes into resultArguments
 * before ShowDialog returns. RetrieveArguments passes that snapshot on only when the result is OK,
 * and disposes the form afterwards in every case.
 */
using GarreTix.Controls.Base;
using GarreTix.Localization;
using ElleRen.Core.CommandProcessing;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Layouts
{
	/// <summary>
	/// Form for defining options for column layouts.
	/// </summary>
	public partial class ColumnLayoutForm : DialogForm, ICommandArgumentRetriever, ILocalizable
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
		public override string LocalizedFormName { get { return "ColumnLayoutForm"; } }

		/// <summary>
		/// Stays empty unless OK was clicked. It is never read when the dialog is cancelled.
		/// </summary>
		private List<CommandArgument> resultArguments = new List<CommandArgument>();

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The default constructor.
		/// </summary>
		public ColumnLayoutForm()
		{
			// Localization runs last so that it replaces the "##" and "%%" placeholder texts set
			// by the designer.
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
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
			List<CommandArgument> argumentList = new List<CommandArgument>();

			// The order is offset X, offset Y, maximum height, then minimum column width. With the
			// designer defaults, this yields 20f, 20f, 800f and 10f.
			argumentList.Add(new CommandArgument((float)offsetXNumericUpDown.Value));
			argumentList.Add(new CommandArgument((float)offsetYNumericUpDown.Value));
			// The designer limits this box and the minimum column width box to 1 through 10000, so
			// neither value is zero.
			argumentList.Add(new CommandArgument((float)maximumHeightNumericUpDown.Value));
			argumentList.Add(new CommandArgument((float)minimumColumnWidthNumericUpDown.Value));

			return argumentList;
		}

		/// <see cref="ICommandArgumentRetriever.RetrieveArguments"/>
		public CommandArgument[] RetrieveArguments(ApplicationCommandProcessor processor)
		{
			try
			{
				// Any result other than OK, including closing the window, makes the method return
				// null.
				if(ShowDialog(processor.MainApplicationForm) == DialogResult.OK)
					return resultArguments.ToArray();

				return null;
			}
			finally
			{
				// Disposing in finally means the form is released even if ShowDialog throws. The
				// instance is then unusable.
				Dispose();
			}
		}

		///<summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			// The designer code never creates components, so this branch is skipped unless
			// something assigns it.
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
			offsetXNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
			offsetXLabel = new System.Windows.Forms.Label();
			offsetYLabel = new System.Windows.Forms.Label();
			offsetYNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
			okButton = new System.Windows.Forms.Button();
			cancelButton = new System.Windows.Forms.Button();
			maximumHeightLabel = new System.Windows.Forms.Label();
			maximumHeightNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
			minimumColumnWidthlabel = new System.Windows.Forms.Label();
			minimumColumnWidthNumericUpDown = new GarreTix.Controls.ThemedControls.ThemedNumericUpDown();
			((System.ComponentModel.ISupportInitialize)(offsetXNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(offsetYNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(maximumHeightNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(minimumColumnWidthNumericUpDown)).BeginInit();
			SuspendLayout();
			// 
			// offsetXNumericUpDown
			// 
			offsetXNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			offsetXNumericUpDown.Location = new System.Drawing.Point(153, 64);
			offsetXNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			offsetXNumericUpDown.Name = "offsetXNumericUpDown";
			offsetXNumericUpDown.Size = new System.Drawing.Size(120, 20);
			offsetXNumericUpDown.TabIndex = 5;
			offsetXNumericUpDown.Value = new decimal(new int[] { 20, 0, 0, 0 });
			// 
			// offsetXLabel
			// 
			offsetXLabel.AutoSize = true;
			offsetXLabel.Location = new System.Drawing.Point(12, 66);
			offsetXLabel.Name = "offsetXLabel";
			offsetXLabel.Size = new System.Drawing.Size(56, 13);
			offsetXLabel.TabIndex = 4;
			offsetXLabel.Text = "##OffsetX";
			// 
			// offsetYLabel
			// 
			offsetYLabel.AutoSize = true;
			offsetYLabel.Location = new System.Drawing.Point(12, 92);
			offsetYLabel.Name = "offsetYLabel";
			offsetYLabel.Size = new System.Drawing.Size(56, 13);
			offsetYLabel.TabIndex = 6;
			offsetYLabel.Text = "##OffsetY";
			// 
			// offsetYNumericUpDown
			// 
			offsetYNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			offsetYNumericUpDown.Location = new System.Drawing.Point(153, 90);
			offsetYNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			offsetYNumericUpDown.Name = "offsetYNumericUpDown";
			offsetYNumericUpDown.Size = new System.Drawing.Size(120, 20);
			offsetYNumericUpDown.TabIndex = 7;
			offsetYNumericUpDown.Value = new decimal(new int[] { 20, 0, 0, 0 });
			// 
			// okButton
			// 
			okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Location = new System.Drawing.Point(127, 132);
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
			cancelButton.Location = new System.Drawing.Point(208, 132);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.TabIndex = 9;
			cancelButton.Text = "%%Buttons.Cancel";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// maximumHeightLabel
			// 
			maximumHeightLabel.AutoSize = true;
			maximumHeightLabel.Location = new System.Drawing.Point(12, 14);
			maximumHeightLabel.Name = "maximumHeightLabel";
			maximumHeightLabel.Size = new System.Drawing.Size(96, 13);
			maximumHeightLabel.TabIndex = 0;
			maximumHeightLabel.Text = "##MaximumHeight";
			// 
			// maximumHeightNumericUpDown
			// 
			maximumHeightNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			maximumHeightNumericUpDown.Location = new System.Drawing.Point(153, 12);
			maximumHeightNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			maximumHeightNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			maximumHeightNumericUpDown.Name = "maximumHeightNumericUpDown";
			maximumHeightNumericUpDown.Size = new System.Drawing.Size(120, 20);
			maximumHeightNumericUpDown.TabIndex = 1;
			maximumHeightNumericUpDown.Value = new decimal(new int[] { 800, 0, 0, 0 });
			// 
			// minimumColumnWidthlabel
			// 
			minimumColumnWidthlabel.AutoSize = true;
			minimumColumnWidthlabel.Location = new System.Drawing.Point(12, 40);
			minimumColumnWidthlabel.Name = "minimumColumnWidthlabel";
			minimumColumnWidthlabel.Size = new System.Drawing.Size(125, 13);
			minimumColumnWidthlabel.TabIndex = 2;
			minimumColumnWidthlabel.Text = "##MinimumColumnWidth";
			// 
			// minimumColumnWidthNumericUpDown
			// 
			minimumColumnWidthNumericUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			minimumColumnWidthNumericUpDown.Location = new System.Drawing.Point(153, 38);
			minimumColumnWidthNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			minimumColumnWidthNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			minimumColumnWidthNumericUpDown.Name = "minimumColumnWidthNumericUpDown";
			minimumColumnWidthNumericUpDown.Size = new System.Drawing.Size(120, 20);
			minimumColumnWidthNumericUpDown.TabIndex = 3;
			minimumColumnWidthNumericUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
			// 
			// ColumnLayoutForm
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new System.Drawing.Size(295, 167);
			Controls.Add(minimumColumnWidthlabel);
			Controls.Add(minimumColumnWidthNumericUpDown);
			Controls.Add(maximumHeightLabel);
			Controls.Add(maximumHeightNumericUpDown);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			Controls.Add(offsetYLabel);
			Controls.Add(offsetYNumericUpDown);
			Controls.Add(offsetXLabel);
			Controls.Add(offsetXNumericUpDown);
			MaximizeBox = false;
			MinimizeBox = false;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Name = "ColumnLayoutForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "ColumnLayoutForm";
			((System.ComponentModel.ISupportInitialize)(offsetXNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(offsetYNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(maximumHeightNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(minimumColumnWidthNumericUpDown)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
