namespace ElleRen.Sidebars.Properties
{
  partial class PropertiesSidebar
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesSidebar));
      this.propertiesToolStrip = new System.Windows.Forms.ToolStrip();
      this.showPropertiesDialogToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.visibilityLabel = new System.Windows.Forms.Label();
      this.visibilityComboBox = new System.Windows.Forms.ComboBox();
      this.heightLabel = new System.Windows.Forms.Label();
      this.heightTextBox = new System.Windows.Forms.TextBox();
      this.widthLabel = new System.Windows.Forms.Label();
      this.widthTextBox = new System.Windows.Forms.TextBox();
      this.yLabel = new System.Windows.Forms.Label();
      this.yTextBox = new System.Windows.Forms.TextBox();
      this.xLabel = new System.Windows.Forms.Label();
      this.xTextBox = new System.Windows.Forms.TextBox();
      this.customIdTextBox = new System.Windows.Forms.TextBox();
      this.idLabel = new System.Windows.Forms.Label();
      this.nameText = new System.Windows.Forms.TextBox();
      this.nameLabel = new System.Windows.Forms.Label();
      this.propertiesToolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // propertiesToolStrip
      // 
      this.propertiesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showPropertiesDialogToolStripButton});
      this.propertiesToolStrip.Location = new System.Drawing.Point(0, 0);
      this.propertiesToolStrip.Name = "propertiesToolStrip";
      this.propertiesToolStrip.Size = new System.Drawing.Size(338, 25);
      this.propertiesToolStrip.TabIndex = 34;
      this.propertiesToolStrip.Text = "toolStrip2";
      // 
      // showPropertiesDialogToolStripButton
      // 
      this.showPropertiesDialogToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.showPropertiesDialogToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("showPropertiesDialogToolStripButton.Image")));
      this.showPropertiesDialogToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.showPropertiesDialogToolStripButton.Name = "showPropertiesDialogToolStripButton";
      this.showPropertiesDialogToolStripButton.Size = new System.Drawing.Size(77, 22);
      this.showPropertiesDialogToolStripButton.Text = "Show Dialog";
      this.showPropertiesDialogToolStripButton.Click += new System.EventHandler(this.showPropertiesDialogToolStripButton_Click);
      // 
      // visibilityLabel
      // 
      this.visibilityLabel.AutoSize = true;
      this.visibilityLabel.Location = new System.Drawing.Point(3, 73);
      this.visibilityLabel.Name = "visibilityLabel";
      this.visibilityLabel.Size = new System.Drawing.Size(46, 13);
      this.visibilityLabel.TabIndex = 33;
      this.visibilityLabel.Text = "Visibility:";
      // 
      // visibilityComboBox
      // 
      this.visibilityComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.visibilityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.visibilityComboBox.FormattingEnabled = true;
      this.visibilityComboBox.Location = new System.Drawing.Point(85, 70);
      this.visibilityComboBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.visibilityComboBox.Name = "visibilityComboBox";
      this.visibilityComboBox.Size = new System.Drawing.Size(250, 21);
      this.visibilityComboBox.TabIndex = 22;
      this.visibilityComboBox.SelectedIndexChanged += new System.EventHandler(this.visibilityComboBox_SelectedValueChanged);
      this.visibilityComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.visibilityComboBox_KeyDown);
      // 
      // heightLabel
      // 
      this.heightLabel.AutoSize = true;
      this.heightLabel.Location = new System.Drawing.Point(3, 162);
      this.heightLabel.Name = "heightLabel";
      this.heightLabel.Size = new System.Drawing.Size(41, 13);
      this.heightLabel.TabIndex = 32;
      this.heightLabel.Text = "Height:";
      // 
      // heightTextBox
      // 
      this.heightTextBox.AcceptsReturn = true;
      this.heightTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.heightTextBox.Location = new System.Drawing.Point(86, 159);
      this.heightTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.heightTextBox.Name = "heightTextBox";
      this.heightTextBox.Size = new System.Drawing.Size(250, 20);
      this.heightTextBox.TabIndex = 27;
      this.heightTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.heightTextBox_KeyDown);
      this.heightTextBox.Validated += new System.EventHandler(this.heightTextBox_Validated);
      // 
      // widthLabel
      // 
      this.widthLabel.AutoSize = true;
      this.widthLabel.Location = new System.Drawing.Point(3, 140);
      this.widthLabel.Name = "widthLabel";
      this.widthLabel.Size = new System.Drawing.Size(38, 13);
      this.widthLabel.TabIndex = 31;
      this.widthLabel.Text = "Width:";
      // 
      // widthTextBox
      // 
      this.widthTextBox.AcceptsReturn = true;
      this.widthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.widthTextBox.Location = new System.Drawing.Point(85, 137);
      this.widthTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.widthTextBox.Name = "widthTextBox";
      this.widthTextBox.Size = new System.Drawing.Size(250, 20);
      this.widthTextBox.TabIndex = 25;
      this.widthTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.widthTextBox_KeyDown);
      this.widthTextBox.Validated += new System.EventHandler(this.widthTextBox_Validated);
      // 
      // yLabel
      // 
      this.yLabel.AutoSize = true;
      this.yLabel.Location = new System.Drawing.Point(3, 118);
      this.yLabel.Name = "yLabel";
      this.yLabel.Size = new System.Drawing.Size(17, 13);
      this.yLabel.TabIndex = 30;
      this.yLabel.Text = "Y:";
      // 
      // yTextBox
      // 
      this.yTextBox.AcceptsReturn = true;
      this.yTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.yTextBox.Location = new System.Drawing.Point(85, 115);
      this.yTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.yTextBox.Name = "yTextBox";
      this.yTextBox.Size = new System.Drawing.Size(250, 20);
      this.yTextBox.TabIndex = 24;
      this.yTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.yTextBox_KeyDown);
      this.yTextBox.Validated += new System.EventHandler(this.yTextBox_Validated);
      // 
      // xLabel
      // 
      this.xLabel.AutoSize = true;
      this.xLabel.Location = new System.Drawing.Point(3, 96);
      this.xLabel.Name = "xLabel";
      this.xLabel.Size = new System.Drawing.Size(17, 13);
      this.xLabel.TabIndex = 29;
      this.xLabel.Text = "X:";
      // 
      // xTextBox
      // 
      this.xTextBox.AcceptsReturn = true;
      this.xTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.xTextBox.Location = new System.Drawing.Point(85, 93);
      this.xTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.xTextBox.Name = "xTextBox";
      this.xTextBox.Size = new System.Drawing.Size(250, 20);
      this.xTextBox.TabIndex = 23;
      this.xTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.xTextBox_KeyDown);
      this.xTextBox.Validated += new System.EventHandler(this.xTextBox_Validated);
      // 
      // customIdTextBox
      // 
      this.customIdTextBox.AcceptsReturn = true;
      this.customIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.customIdTextBox.Location = new System.Drawing.Point(85, 26);
      this.customIdTextBox.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.customIdTextBox.Name = "customIdTextBox";
      this.customIdTextBox.Size = new System.Drawing.Size(250, 20);
      this.customIdTextBox.TabIndex = 20;
      this.customIdTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.customIdTextBox_KeyDown);
      this.customIdTextBox.Validated += new System.EventHandler(this.customIdTextBox_Validated);
      // 
      // idLabel
      // 
      this.idLabel.AutoSize = true;
      this.idLabel.Location = new System.Drawing.Point(3, 29);
      this.idLabel.Name = "idLabel";
      this.idLabel.Size = new System.Drawing.Size(21, 13);
      this.idLabel.TabIndex = 28;
      this.idLabel.Text = "ID:";
      // 
      // nameText
      // 
      this.nameText.AcceptsReturn = true;
      this.nameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.nameText.Location = new System.Drawing.Point(85, 48);
      this.nameText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
      this.nameText.Name = "nameText";
      this.nameText.Size = new System.Drawing.Size(250, 20);
      this.nameText.TabIndex = 21;
      this.nameText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nameText_KeyDown);
      this.nameText.Validated += new System.EventHandler(this.nameText_Validated);
      // 
      // nameLabel
      // 
      this.nameLabel.AutoSize = true;
      this.nameLabel.Location = new System.Drawing.Point(3, 51);
      this.nameLabel.Name = "nameLabel";
      this.nameLabel.Size = new System.Drawing.Size(38, 13);
      this.nameLabel.TabIndex = 26;
      this.nameLabel.Text = "Name:";
      // 
      // PropertiesSidebar
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoScroll = true;
      this.Controls.Add(this.propertiesToolStrip);
      this.Controls.Add(this.visibilityLabel);
      this.Controls.Add(this.visibilityComboBox);
      this.Controls.Add(this.heightLabel);
      this.Controls.Add(this.heightTextBox);
      this.Controls.Add(this.widthLabel);
      this.Controls.Add(this.widthTextBox);
      this.Controls.Add(this.yLabel);
      this.Controls.Add(this.yTextBox);
      this.Controls.Add(this.xLabel);
      this.Controls.Add(this.xTextBox);
      this.Controls.Add(this.customIdTextBox);
      this.Controls.Add(this.idLabel);
      this.Controls.Add(this.nameText);
      this.Controls.Add(this.nameLabel);
      this.Name = "PropertiesSidebar";
      this.Size = new System.Drawing.Size(338, 71);
      this.propertiesToolStrip.ResumeLayout(false);
      this.propertiesToolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ToolStrip propertiesToolStrip;
    private System.Windows.Forms.ToolStripButton showPropertiesDialogToolStripButton;
    private System.Windows.Forms.Label visibilityLabel;
    private System.Windows.Forms.ComboBox visibilityComboBox;
    private System.Windows.Forms.Label heightLabel;
    private System.Windows.Forms.TextBox heightTextBox;
    private System.Windows.Forms.Label widthLabel;
    private System.Windows.Forms.TextBox widthTextBox;
    private System.Windows.Forms.Label yLabel;
    private System.Windows.Forms.TextBox yTextBox;
    private System.Windows.Forms.Label xLabel;
    private System.Windows.Forms.TextBox xTextBox;
    private System.Windows.Forms.TextBox customIdTextBox;
    private System.Windows.Forms.Label idLabel;
    private System.Windows.Forms.TextBox nameText;
    private System.Windows.Forms.Label nameLabel;


  }
}
