/*
 * Modal dialog that asks for one text value and a negate flag. The caller may preset IsNegative,
 * shows the form, and after an OK close reads Result and IsNegative, which okButton_Click copies
 * from the controls. Cancel leaves both properties at their earlier values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Controls.Base;
using GarreTix.Controls.ThemedControls;

namespace ElleRen.Forms.Filters {
	/// \brief Dialog used to enter a value for a custom filter.
	public class CustomFilterValueForm : DialogForm {

		private Button okButton;
		private Button cancelButton;
		private ThemedTextBox valueTextBox;
		private Label valueLabel;
		private CheckBox negativeCheckBox;
		private string result;
		private bool isNegative;

		/// \brief The entered value.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Result {
			get { return result; }
			set { result = value; }
		}

		/// \brief Indicates whether the filter should be negative.
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool IsNegative {
			get { return isNegative; }
			// Setting this also ticks the check box, so the preset shows when the dialog opens. It
			// relies on InitializeComponent having already created the box.
			set { 
				isNegative = value;
				negativeCheckBox.Checked = value;
			}
		}

		public CustomFilterValueForm() {
			InitializeComponent();
			InitializeScalingAndTheme();
			// The minimum and maximum share height 150, while the width may range from 200 to
			// 5000.
			SetMinimumSize(200, 150);
			SetMaximumSize(5000, 150);
		}

		protected override void OnActivated(EventArgs e) {
			base.OnActivated(e);
			// Focus goes to the text box on every activation, so typing starts there.
			valueTextBox.Focus();
		}

		/// \brief Process the click of the OK button.
		/// 
		/// \param sender
		/// The object raising the event.
		/// 
		/// \param e
		/// The event arguments.
		private void okButton_Click(object sender, EventArgs e) {
			// This runs before the OK button's DialogResult closes the form. Pressing Enter
			// reaches here too, because okButton is the AcceptButton.
			result = valueTextBox.Text;
			isNegative = negativeCheckBox.Checked;
		}

		/// \brief The name of this form for localization purposes.
		public override string LocalizedFormName {
			get { return "CustomFilterValue"; }
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.valueTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.valueLabel = new System.Windows.Forms.Label();
            this.negativeCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(310, 97);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(391, 97);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // valueTextBox
            // 
            this.valueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.valueTextBox.Location = new System.Drawing.Point(15, 25);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new System.Drawing.Size(451, 20);
            this.valueTextBox.TabIndex = 0;
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Location = new System.Drawing.Point(12, 9);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(48, 13);
            this.valueLabel.TabIndex = 10;
            this.valueLabel.Text = "##Value";
            // 
            // negativeCheckBox
            // 
            this.negativeCheckBox.AutoSize = true;
            this.negativeCheckBox.Location = new System.Drawing.Point(15, 51);
            this.negativeCheckBox.Name = "negativeCheckBox";
            this.negativeCheckBox.Size = new System.Drawing.Size(105, 17);
            this.negativeCheckBox.TabIndex = 1;
            this.negativeCheckBox.Text = "##NegativeFilter";
            this.negativeCheckBox.UseVisualStyleBackColor = true;
            // 
            // CustomFilterValueForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(478, 132);
            this.Controls.Add(this.negativeCheckBox);
            this.Controls.Add(this.valueTextBox);
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomFilterValueForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomFilterValueForm";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
