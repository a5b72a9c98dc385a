namespace ElleRen.Sidebars.FieldPatterns
{
  partial class FieldPatternSidebar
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
      if (disposing && (components != null)) {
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
      this.components = new System.ComponentModel.Container();
      this.mainToolStrip = new System.Windows.Forms.ToolStrip();
      this.applyToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.createNewPatternToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.deletePatternToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.patternListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
      this.mainToolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainToolStrip
      // 
      this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyToolStripButton,
            this.toolStripSeparator1,
            this.createNewPatternToolStripButton,
            this.deletePatternToolStripButton});
      this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
      this.mainToolStrip.Name = "mainToolStrip";
      this.mainToolStrip.Size = new System.Drawing.Size(343, 25);
      this.mainToolStrip.TabIndex = 3;
      this.mainToolStrip.Text = "toolStrip1";
      // 
      // applyToolStripButton
      // 
      this.applyToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.applyToolStripButton.Name = "applyToolStripButton";
      this.applyToolStripButton.Size = new System.Drawing.Size(94, 22);
      this.applyToolStripButton.Text = "##ApplyPattern";
      this.applyToolStripButton.Click += new System.EventHandler(this.applyToolStripButton_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // createNewPatternToolStripButton
      // 
      this.createNewPatternToolStripButton.Image = global::ElleRen.Properties.Resources.add;
      this.createNewPatternToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.createNewPatternToolStripButton.Name = "createNewPatternToolStripButton";
      this.createNewPatternToolStripButton.Size = new System.Drawing.Size(137, 22);
      this.createNewPatternToolStripButton.Text = "##CreateNewPattern";
      this.createNewPatternToolStripButton.Click += new System.EventHandler(this.createNewPatternToolStripButton_Click);
      // 
      // deletePatternToolStripButton
      // 
      this.deletePatternToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.deletePatternToolStripButton.Image = global::ElleRen.Properties.Resources.Delete;
      this.deletePatternToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.deletePatternToolStripButton.Name = "deletePatternToolStripButton";
      this.deletePatternToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.deletePatternToolStripButton.Text = "##DeletePattern";
      this.deletePatternToolStripButton.Click += new System.EventHandler(this.deletePatternToolStripButton_Click);
      // 
      // toolTip
      // 
      this.toolTip.AutoPopDelay = 5000;
      this.toolTip.InitialDelay = 3000;
      this.toolTip.IsBalloon = true;
      this.toolTip.ReshowDelay = 500;
      this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
      // 
      // patternListBox
      // 
      this.patternListBox.BackColor = System.Drawing.Color.White;
      this.patternListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.patternListBox.CheckOnClick = false;
      this.patternListBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.patternListBox.ItemHeight = 40;
      this.patternListBox.Location = new System.Drawing.Point(0, 25);
      this.patternListBox.Name = "patternListBox";
      this.patternListBox.SelectedIndex = 0;
      this.patternListBox.ShowCheckBoxes = false;
      this.patternListBox.Size = new System.Drawing.Size(343, 50);
      this.patternListBox.TabIndex = 2;
      this.patternListBox.DoubleClick += new System.EventHandler(this.patternListBox_DoubleClick);
      this.patternListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.patternListBox_MouseMove);
      // 
      // FieldPatternSidebar
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.patternListBox);
      this.Controls.Add(this.mainToolStrip);
      this.Name = "FieldPatternSidebar";
      this.Size = new System.Drawing.Size(343, 75);
      this.mainToolStrip.ResumeLayout(false);
      this.mainToolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.ToolStrip mainToolStrip;
    private System.Windows.Forms.ToolStripButton applyToolStripButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton createNewPatternToolStripButton;
    private System.Windows.Forms.ToolStripButton deletePatternToolStripButton;
    private GarreTix.Controls.EnhancedList.EnhancedListBox patternListBox;
    private System.Windows.Forms.ToolTip toolTip;
  }
}
