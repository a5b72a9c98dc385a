namespace ElleRen.Dialogs.Properties;

partial class PartsConfigurationControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.partsListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
        this.SuspendLayout();
        // 
        // partsListBox
        // 
        this.partsListBox.AllowDrop = true;
        this.partsListBox.AllowItemMoving = false;
        this.partsListBox.AutoHideScrollbar = false;
        this.partsListBox.BackColor = System.Drawing.SystemColors.Window;
        this.partsListBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.partsListBox.CheckOnClick = false;
        this.partsListBox.CustomItemDrawing = false;
        this.partsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.partsListBox.ForeColor = System.Drawing.SystemColors.WindowText;
        this.partsListBox.BasicGroupHeaderHeight = 18;
        this.partsListBox.BasicItemHeight = 25;
        this.partsListBox.ListBoxType = null;
        this.partsListBox.Location = new System.Drawing.Point(4, 4);
        this.partsListBox.Name = "partsListBox";
        this.partsListBox.ScrollY = 0;
        this.partsListBox.SelectedIndex = -1;
        this.partsListBox.SelectedValue = null;
        this.partsListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.None;
        this.partsListBox.ShowCheckBoxes = true;
        this.partsListBox.Size = new System.Drawing.Size(474, 481);
        this.partsListBox.TabIndex = 0;
        this.partsListBox.UseDefaultTheme = true;
        this.partsListBox.UseDifferentStyleForUnfocusedSelection = true;
        // 
        // PartsConfigurationControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.partsListBox);
        this.Name = "PartsConfigurationControl";
        this.Padding = new System.Windows.Forms.Padding(4);
        this.Size = new System.Drawing.Size(482, 489);
        this.ResumeLayout(false);

    }

    #endregion

    private GarreTix.Controls.EnhancedList.EnhancedListBox partsListBox;
}
