namespace ElleRen.Core.CommonControls.AssemblyPicker;

partial class AssemblyPicker
{
	private System.ComponentModel.IContainer components = null;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	private void InitializeComponent()
	{
		removeButton = new System.Windows.Forms.Button();
		addButton = new System.Windows.Forms.Button();
		openFileDialog = new System.Windows.Forms.OpenFileDialog();
		assemblyListBox = new System.Windows.Forms.ListBox();
		SuspendLayout();

		// 
		// removeButton
		// 
		removeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		removeButton.Location = new System.Drawing.Point(314, 31);
		removeButton.Name = "removeButton";
		removeButton.Size = new System.Drawing.Size(75, 23);
		removeButton.TabIndex = 11;
		removeButton.Text = "&Remove";
		removeButton.UseVisualStyleBackColor = true;
		removeButton.Click += RemoveButton_Click;
		// 
		// addButton
		// 
		addButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		addButton.Location = new System.Drawing.Point(314, 3);
		addButton.Name = "addButton";
		addButton.Size = new System.Drawing.Size(75, 23);
		addButton.TabIndex = 10;
		addButton.Text = "&Add";
		addButton.UseVisualStyleBackColor = true;
		addButton.Click += BrowseButton_Click;
		// 
		// openFileDialog
		// 
		openFileDialog.Multiselect = true;
		// 
		// assemblyListBox
		// 
		assemblyListBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		assemblyListBox.FormattingEnabled = true;
		assemblyListBox.IntegralHeight = false;
		assemblyListBox.Location = new System.Drawing.Point(3, 3);
		assemblyListBox.Name = "assemblyListBox";
		assemblyListBox.Size = new System.Drawing.Size(305, 363);
		assemblyListBox.TabIndex = 12;
		// 
		// AssemblyPicker
		// 
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		Controls.Add(assemblyListBox);
		Controls.Add(removeButton);
		Controls.Add(addButton);
		Name = "AssemblyPicker";
		Size = new System.Drawing.Size(392, 369);
		ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.Button removeButton;
	private System.Windows.Forms.Button addButton;
	private System.Windows.Forms.OpenFileDialog openFileDialog;
	private System.Windows.Forms.ListBox assemblyListBox;
	private Framework _selectedFramework;
}
