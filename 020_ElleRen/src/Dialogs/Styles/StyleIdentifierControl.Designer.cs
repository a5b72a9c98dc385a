namespace ElleRen.Dialogs.Styles
{
    partial class StyleIdentifierControl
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

        private void InitializeComponent()
        {
            this.forElementCategoryPanel = new System.Windows.Forms.Panel();
            this.elementCategoryComboBox = new System.Windows.Forms.ComboBox();
            this.elementCategoryLabel = new System.Windows.Forms.Label();
            this.forElementCategoryRadioButton = new System.Windows.Forms.RadioButton();
            this.forSpecialElementOptionsPanel = new System.Windows.Forms.Panel();
            this.stereotypeComboBox = new System.Windows.Forms.ComboBox();
            this.stereotypeLabel = new System.Windows.Forms.Label();
            this.itemTypeLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.diagramFilterComboBox = new System.Windows.Forms.ComboBox();
            this.itemTypeComboBox = new System.Windows.Forms.ComboBox();
            this.generalOptionsPanel = new System.Windows.Forms.Panel();
            this.classNameTextBox = new System.Windows.Forms.TextBox();
            this.classLabel = new System.Windows.Forms.Label();
            this.generalRadioButton = new System.Windows.Forms.RadioButton();
            this.forSpecialElementRadioButton = new System.Windows.Forms.RadioButton();
            this.forElementCategoryPanel.SuspendLayout();
            this.forSpecialElementOptionsPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.generalOptionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // forElementCategoryPanel
            // 
            this.forElementCategoryPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.forElementCategoryPanel.Controls.Add(this.elementCategoryComboBox);
            this.forElementCategoryPanel.Controls.Add(this.elementCategoryLabel);
            this.forElementCategoryPanel.Enabled = false;
            this.forElementCategoryPanel.Location = new System.Drawing.Point(34, 187);
            this.forElementCategoryPanel.Name = "forElementCategoryPanel";
            this.forElementCategoryPanel.Size = new System.Drawing.Size(499, 38);
            this.forElementCategoryPanel.TabIndex = 5;
            // 
            // elementCategoryComboBox
            // 
            this.elementCategoryComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elementCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.elementCategoryComboBox.FormattingEnabled = true;
            this.elementCategoryComboBox.Location = new System.Drawing.Point(131, 3);
            this.elementCategoryComboBox.Name = "elementCategoryComboBox";
            this.elementCategoryComboBox.Size = new System.Drawing.Size(365, 21);
            this.elementCategoryComboBox.TabIndex = 1;
            this.elementCategoryComboBox.SelectedIndexChanged += new System.EventHandler(this.elementCategoryComboBox_SelectedIndexChanged);
            // 
            // elementCategoryLabel
            // 
            this.elementCategoryLabel.AutoSize = true;
            this.elementCategoryLabel.Location = new System.Drawing.Point(3, 6);
            this.elementCategoryLabel.Name = "elementCategoryLabel";
            this.elementCategoryLabel.Size = new System.Drawing.Size(101, 13);
            this.elementCategoryLabel.TabIndex = 0;
            this.elementCategoryLabel.Text = "##ElementCategory";
            // 
            // forElementCategoryRadioButton
            // 
            this.forElementCategoryRadioButton.AutoSize = true;
            this.forElementCategoryRadioButton.Location = new System.Drawing.Point(3, 164);
            this.forElementCategoryRadioButton.Name = "forElementCategoryRadioButton";
            this.forElementCategoryRadioButton.Size = new System.Drawing.Size(134, 17);
            this.forElementCategoryRadioButton.TabIndex = 4;
            this.forElementCategoryRadioButton.Text = "##ForElementCategory";
            this.forElementCategoryRadioButton.UseVisualStyleBackColor = true;
            this.forElementCategoryRadioButton.CheckedChanged += new System.EventHandler(this.forElementCategoryRadioButton_CheckedChanged);
            // 
            // forSpecialElementOptionsPanel
            // 
            this.forSpecialElementOptionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.forSpecialElementOptionsPanel.Controls.Add(this.stereotypeComboBox);
            this.forSpecialElementOptionsPanel.Controls.Add(this.stereotypeLabel);
            this.forSpecialElementOptionsPanel.Controls.Add(this.itemTypeLabel);
            this.forSpecialElementOptionsPanel.Controls.Add(this.tableLayoutPanel);
            this.forSpecialElementOptionsPanel.Enabled = false;
            this.forSpecialElementOptionsPanel.Location = new System.Drawing.Point(34, 92);
            this.forSpecialElementOptionsPanel.Name = "forSpecialElementOptionsPanel";
            this.forSpecialElementOptionsPanel.Size = new System.Drawing.Size(499, 66);
            this.forSpecialElementOptionsPanel.TabIndex = 3;
            // 
            // stereotypeComboBox
            // 
            this.stereotypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stereotypeComboBox.FormattingEnabled = true;
            this.stereotypeComboBox.Location = new System.Drawing.Point(131, 37);
            this.stereotypeComboBox.Name = "stereotypeComboBox";
            this.stereotypeComboBox.Size = new System.Drawing.Size(365, 21);
            this.stereotypeComboBox.TabIndex = 3;
            this.stereotypeComboBox.SelectedIndexChanged += new System.EventHandler(this.stereotypeComboBox_SelectedIndexChanged);
            this.stereotypeComboBox.TextChanged += new System.EventHandler(this.stereotypeComboBox_TextChanged);
            // 
            // stereotypeLabel
            // 
            this.stereotypeLabel.AutoSize = true;
            this.stereotypeLabel.Location = new System.Drawing.Point(3, 40);
            this.stereotypeLabel.Name = "stereotypeLabel";
            this.stereotypeLabel.Size = new System.Drawing.Size(72, 13);
            this.stereotypeLabel.TabIndex = 2;
            this.stereotypeLabel.Text = "##Stereotype";
            // 
            // itemTypeLabel
            // 
            this.itemTypeLabel.AutoSize = true;
            this.itemTypeLabel.Location = new System.Drawing.Point(3, 9);
            this.itemTypeLabel.Name = "itemTypeLabel";
            this.itemTypeLabel.Size = new System.Drawing.Size(83, 13);
            this.itemTypeLabel.TabIndex = 0;
            this.itemTypeLabel.Text = "##ElementType";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.diagramFilterComboBox, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.itemTypeComboBox, 1, 0);
            this.tableLayoutPanel.Location = new System.Drawing.Point(131, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(368, 28);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // diagramFilterComboBox
            // 
            this.diagramFilterComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramFilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.diagramFilterComboBox.FormattingEnabled = true;
            this.diagramFilterComboBox.Location = new System.Drawing.Point(3, 3);
            this.diagramFilterComboBox.Name = "diagramFilterComboBox";
            this.diagramFilterComboBox.Size = new System.Drawing.Size(178, 21);
            this.diagramFilterComboBox.TabIndex = 0;
            this.diagramFilterComboBox.SelectedIndexChanged += new System.EventHandler(this.diagramFilterComboBox_SelectedIndexChanged);
            // 
            // itemTypeComboBox
            // 
            this.itemTypeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.itemTypeComboBox.FormattingEnabled = true;
            this.itemTypeComboBox.Location = new System.Drawing.Point(187, 3);
            this.itemTypeComboBox.Name = "itemTypeComboBox";
            this.itemTypeComboBox.Size = new System.Drawing.Size(178, 21);
            this.itemTypeComboBox.TabIndex = 1;
            this.itemTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.itemTypeComboBox_SelectedIndexChanged);
            // 
            // generalOptionsPanel
            // 
            this.generalOptionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.generalOptionsPanel.Controls.Add(this.classNameTextBox);
            this.generalOptionsPanel.Controls.Add(this.classLabel);
            this.generalOptionsPanel.Location = new System.Drawing.Point(0, 3);
            this.generalOptionsPanel.Name = "generalOptionsPanel";
            this.generalOptionsPanel.Size = new System.Drawing.Size(530, 28);
            this.generalOptionsPanel.TabIndex = 1;
            // 
            // classNameTextBox
            // 
            this.classNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.classNameTextBox.Location = new System.Drawing.Point(131, 3);
            this.classNameTextBox.Name = "classNameTextBox";
            this.classNameTextBox.Size = new System.Drawing.Size(396, 20);
            this.classNameTextBox.TabIndex = 1;
            this.classNameTextBox.TextChanged += new System.EventHandler(this.classNameTextBox_TextChanged);
            // 
            // classLabel
            // 
            this.classLabel.AutoSize = true;
            this.classLabel.Location = new System.Drawing.Point(0, 6);
            this.classLabel.Name = "classLabel";
            this.classLabel.Size = new System.Drawing.Size(97, 13);
            this.classLabel.TabIndex = 0;
            this.classLabel.Text = "##StyleClassName";
            // 
            // generalRadioButton
            // 
            this.generalRadioButton.AutoSize = true;
            this.generalRadioButton.Checked = true;
            this.generalRadioButton.Location = new System.Drawing.Point(3, 43);
            this.generalRadioButton.Name = "generalRadioButton";
            this.generalRadioButton.Size = new System.Drawing.Size(76, 17);
            this.generalRadioButton.TabIndex = 0;
            this.generalRadioButton.TabStop = true;
            this.generalRadioButton.Text = "##General";
            this.generalRadioButton.UseVisualStyleBackColor = true;
            this.generalRadioButton.CheckedChanged += new System.EventHandler(this.generalRadioButton_CheckedChanged);
            // 
            // forSpecialElementRadioButton
            // 
            this.forSpecialElementRadioButton.AutoSize = true;
            this.forSpecialElementRadioButton.Location = new System.Drawing.Point(3, 69);
            this.forSpecialElementRadioButton.Name = "forSpecialElementRadioButton";
            this.forSpecialElementRadioButton.Size = new System.Drawing.Size(130, 17);
            this.forSpecialElementRadioButton.TabIndex = 2;
            this.forSpecialElementRadioButton.Text = "##ForSpecificElement";
            this.forSpecialElementRadioButton.UseVisualStyleBackColor = true;
            this.forSpecialElementRadioButton.CheckedChanged += new System.EventHandler(this.forSpecialElementRadioButton_CheckedChanged);
            // 
            // StyleIdentifierControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.forElementCategoryPanel);
            this.Controls.Add(this.forElementCategoryRadioButton);
            this.Controls.Add(this.generalRadioButton);
            this.Controls.Add(this.forSpecialElementOptionsPanel);
            this.Controls.Add(this.generalOptionsPanel);
            this.Controls.Add(this.forSpecialElementRadioButton);
            this.Name = "StyleIdentifierControl";
            this.Size = new System.Drawing.Size(533, 235);
            this.forElementCategoryPanel.ResumeLayout(false);
            this.forElementCategoryPanel.PerformLayout();
            this.forSpecialElementOptionsPanel.ResumeLayout(false);
            this.forSpecialElementOptionsPanel.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.generalOptionsPanel.ResumeLayout(false);
            this.generalOptionsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel forElementCategoryPanel;
        private System.Windows.Forms.ComboBox elementCategoryComboBox;
        private System.Windows.Forms.Label elementCategoryLabel;
        private System.Windows.Forms.RadioButton forElementCategoryRadioButton;
        private System.Windows.Forms.Panel forSpecialElementOptionsPanel;
        private System.Windows.Forms.ComboBox stereotypeComboBox;
        private System.Windows.Forms.ComboBox diagramFilterComboBox;
        private System.Windows.Forms.ComboBox itemTypeComboBox;
        private System.Windows.Forms.Label stereotypeLabel;
        private System.Windows.Forms.Label itemTypeLabel;
        private System.Windows.Forms.Panel generalOptionsPanel;
        private System.Windows.Forms.TextBox classNameTextBox;
        private System.Windows.Forms.Label classLabel;
        private System.Windows.Forms.RadioButton generalRadioButton;
        private System.Windows.Forms.RadioButton forSpecialElementRadioButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    }
}
