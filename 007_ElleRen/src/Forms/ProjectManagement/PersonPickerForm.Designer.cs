namespace ElleRen.Forms.ProjectManagement
{

	using System.Windows.Forms;
	using System.ComponentModel;

	partial class PersonPickerForm
	{

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.personEnhancedListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(256, 418);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(337, 418);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// personEnhancedListBox
			// 
			this.personEnhancedListBox.AllowDrop = true;
			this.personEnhancedListBox.AllowItemMoving = false;
			this.personEnhancedListBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
						| AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.personEnhancedListBox.BackColor = System.Drawing.Color.White;
			this.personEnhancedListBox.BorderStyle = BorderStyle.FixedSingle;
			this.personEnhancedListBox.CheckOnClick = false;
			this.personEnhancedListBox.BasicGroupHeaderHeight = 18;
			this.personEnhancedListBox.BasicItemHeight = 40;
			this.personEnhancedListBox.ListBoxType = null;
			this.personEnhancedListBox.Location = new System.Drawing.Point(12, 12);
			this.personEnhancedListBox.Name = "personEnhancedListBox";
			this.personEnhancedListBox.ScrollY = 0;
			this.personEnhancedListBox.SelectedIndex = -1;
			this.personEnhancedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
			this.personEnhancedListBox.ShowCheckBoxes = false;
			this.personEnhancedListBox.Size = new System.Drawing.Size(400, 400);
			this.personEnhancedListBox.TabIndex = 6;
			// 
			// PersonPickerForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(424, 453);
			this.Controls.Add(this.personEnhancedListBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PersonPickerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "PersonPickerForm";
			this.ResumeLayout(false);

		}

		//Required by the Windows Form Designer

		private IContainer components = null;
		private Button okButton;
		private Button cancelButton;
		private GarreTix.Controls.EnhancedList.EnhancedListBox personEnhancedListBox;
	}

}
