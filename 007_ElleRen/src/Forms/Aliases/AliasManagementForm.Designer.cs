namespace ElleRen.Forms.Aliases;

partial class AliasManagementForm
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && (components != null) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(AliasManagementForm));
		aliasesListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
		SuspendLayout();
		// 
		// aliasesListBox
		// 
		aliasesListBox.AllowDrop = true;
		aliasesListBox.AllowItemMoving = false;
		aliasesListBox.BackColor = System.Drawing.Color.White;
		aliasesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		aliasesListBox.CheckOnClick = false;
		aliasesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
		aliasesListBox.BasicGroupHeaderHeight = 18;
		aliasesListBox.BasicItemHeight = 40;
		aliasesListBox.ListBoxType = null;
		aliasesListBox.Location = new System.Drawing.Point(0, 25);
		aliasesListBox.Name = "aliasesListBox";
		aliasesListBox.ScrollY = 0;
		aliasesListBox.SelectedIndex = -1;
		aliasesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
		aliasesListBox.ShowCheckBoxes = false;
		aliasesListBox.Size = new System.Drawing.Size(596, 522);
		aliasesListBox.TabIndex = 7;
		// 
		// AliasManagementForm
		// 
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		Controls.Add(aliasesListBox);
		Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		Name = "AliasManagementForm";
		Size = new System.Drawing.Size(596, 547);
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		ResumeLayout(false);
		PerformLayout();

	}

	#endregion

    private GarreTix.Controls.EnhancedList.EnhancedListBox aliasesListBox;
}
