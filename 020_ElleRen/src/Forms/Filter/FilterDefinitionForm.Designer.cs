namespace ElleRen.Forms.Filter
{
    partial class FilterDefinitionForm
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
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.settingsGroupBox = new System.Windows.Forms.GroupBox();
            this.globalFilterRadioButton = new System.Windows.Forms.RadioButton();
            this.projectFilterRadioButton = new System.Windows.Forms.RadioButton();
            this.filterTypeLabel = new System.Windows.Forms.Label();
            this.filterNameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.definitionGroupBox = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.filterListBox = new System.Windows.Forms.ListBox();
            this.addItemButton = new System.Windows.Forms.Button();
            this.addNewCustomButton = new System.Windows.Forms.Button();
            this.addNegativeButton = new System.Windows.Forms.Button();
            this.removeAllButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.itemsListBox = new System.Windows.Forms.ListBox();
            this.simpleFilterTypeComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.settingsGroupBox.SuspendLayout();
            this.definitionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(350, 401);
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
            this.cancelButton.Location = new System.Drawing.Point(431, 401);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // settingsGroupBox
            // 
            this.settingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsGroupBox.Controls.Add(this.globalFilterRadioButton);
            this.settingsGroupBox.Controls.Add(this.projectFilterRadioButton);
            this.settingsGroupBox.Controls.Add(this.filterTypeLabel);
            this.settingsGroupBox.Controls.Add(this.filterNameTextBox);
            this.settingsGroupBox.Controls.Add(this.label2);
            this.settingsGroupBox.Location = new System.Drawing.Point(12, 12);
            this.settingsGroupBox.Name = "settingsGroupBox";
            this.settingsGroupBox.Size = new System.Drawing.Size(494, 62);
            this.settingsGroupBox.TabIndex = 0;
            this.settingsGroupBox.TabStop = false;
            this.settingsGroupBox.Text = "##FilterSettings";
            // 
            // globalFilterRadioButton
            // 
            this.globalFilterRadioButton.AutoSize = true;
            this.globalFilterRadioButton.Location = new System.Drawing.Point(208, 39);
            this.globalFilterRadioButton.Name = "globalFilterRadioButton";
            this.globalFilterRadioButton.Size = new System.Drawing.Size(91, 17);
            this.globalFilterRadioButton.TabIndex = 2;
            this.globalFilterRadioButton.Text = "##GlobalFilter";
            this.globalFilterRadioButton.UseVisualStyleBackColor = true;
            // 
            // projectFilterRadioButton
            // 
            this.projectFilterRadioButton.AutoSize = true;
            this.projectFilterRadioButton.Checked = true;
            this.projectFilterRadioButton.Location = new System.Drawing.Point(85, 39);
            this.projectFilterRadioButton.Name = "projectFilterRadioButton";
            this.projectFilterRadioButton.Size = new System.Drawing.Size(94, 17);
            this.projectFilterRadioButton.TabIndex = 1;
            this.projectFilterRadioButton.TabStop = true;
            this.projectFilterRadioButton.Text = "##ProjectFilter";
            this.projectFilterRadioButton.UseVisualStyleBackColor = true;
            // 
            // filterTypeLabel
            // 
            this.filterTypeLabel.AutoSize = true;
            this.filterTypeLabel.Location = new System.Drawing.Point(6, 41);
            this.filterTypeLabel.Name = "filterTypeLabel";
            this.filterTypeLabel.Size = new System.Drawing.Size(67, 13);
            this.filterTypeLabel.TabIndex = 4;
            this.filterTypeLabel.Text = "##FilterType";
            // 
            // filterNameTextBox
            // 
            this.filterNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterNameTextBox.Location = new System.Drawing.Point(85, 13);
            this.filterNameTextBox.Name = "filterNameTextBox";
            this.filterNameTextBox.Size = new System.Drawing.Size(403, 20);
            this.filterNameTextBox.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "##FilterName";
            // 
            // definitionGroupBox
            // 
            this.definitionGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.definitionGroupBox.Controls.Add(this.splitContainer1);
            this.definitionGroupBox.Controls.Add(this.panel1);
            this.definitionGroupBox.Location = new System.Drawing.Point(12, 80);
            this.definitionGroupBox.Name = "definitionGroupBox";
            this.definitionGroupBox.Size = new System.Drawing.Size(494, 315);
            this.definitionGroupBox.TabIndex = 1;
            this.definitionGroupBox.TabStop = false;
            this.definitionGroupBox.Text = "##FilterDefinition";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 16);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.filterListBox);
            this.splitContainer1.Panel1.Controls.Add(this.addItemButton);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.addNewCustomButton);
            this.splitContainer1.Panel2.Controls.Add(this.addNegativeButton);
            this.splitContainer1.Panel2.Controls.Add(this.removeAllButton);
            this.splitContainer1.Panel2.Controls.Add(this.removeButton);
            this.splitContainer1.Panel2.Controls.Add(this.addButton);
            this.splitContainer1.Panel2.Controls.Add(this.itemsListBox);
            this.splitContainer1.Panel2.Controls.Add(this.simpleFilterTypeComboBox);
            this.splitContainer1.Size = new System.Drawing.Size(488, 260);
            this.splitContainer1.SplitterDistance = 223;
            this.splitContainer1.TabIndex = 9;
            // 
            // filterListBox
            // 
            this.filterListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filterListBox.FormattingEnabled = true;
            this.filterListBox.IntegralHeight = false;
            this.filterListBox.Location = new System.Drawing.Point(6, 3);
            this.filterListBox.Name = "filterListBox";
            this.filterListBox.Size = new System.Drawing.Size(214, 222);
            this.filterListBox.TabIndex = 0;
            // 
            // addItemButton
            // 
            this.addItemButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addItemButton.Location = new System.Drawing.Point(6, 231);
            this.addItemButton.Name = "addItemButton";
            this.addItemButton.Size = new System.Drawing.Size(123, 23);
            this.addItemButton.TabIndex = 1;
            this.addItemButton.Text = "##AddCombination";
            this.addItemButton.UseVisualStyleBackColor = true;
            this.addItemButton.Click += new System.EventHandler(this.addItemButton_Click);
            // 
            // addNewCustomButton
            // 
            this.addNewCustomButton.Location = new System.Drawing.Point(6, 88);
            this.addNewCustomButton.Name = "addNewCustomButton";
            this.addNewCustomButton.Size = new System.Drawing.Size(49, 23);
            this.addNewCustomButton.TabIndex = 4;
            this.addNewCustomButton.Text = "##AddCustom";
            this.addNewCustomButton.UseVisualStyleBackColor = true;
            this.addNewCustomButton.Click += new System.EventHandler(this.addNewCustomButton_Click);
            // 
            // addNegativeButton
            // 
            this.addNegativeButton.Location = new System.Drawing.Point(6, 59);
            this.addNegativeButton.Name = "addNegativeButton";
            this.addNegativeButton.Size = new System.Drawing.Size(49, 23);
            this.addNegativeButton.TabIndex = 3;
            this.addNegativeButton.Text = "##AddNegative";
            this.addNegativeButton.UseVisualStyleBackColor = true;
            this.addNegativeButton.Click += new System.EventHandler(this.addNegativeButton_Click);
            // 
            // removeAllButton
            // 
            this.removeAllButton.Location = new System.Drawing.Point(6, 159);
            this.removeAllButton.Name = "removeAllButton";
            this.removeAllButton.Size = new System.Drawing.Size(49, 23);
            this.removeAllButton.TabIndex = 6;
            this.removeAllButton.Text = ">>";
            this.removeAllButton.UseVisualStyleBackColor = true;
            this.removeAllButton.Click += new System.EventHandler(this.removeAllButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(6, 130);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(49, 23);
            this.removeButton.TabIndex = 5;
            this.removeButton.Text = ">";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(6, 30);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(49, 23);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "<";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // itemsListBox
            // 
            this.itemsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.itemsListBox.FormattingEnabled = true;
            this.itemsListBox.IntegralHeight = false;
            this.itemsListBox.Location = new System.Drawing.Point(61, 30);
            this.itemsListBox.Name = "itemsListBox";
            this.itemsListBox.Size = new System.Drawing.Size(197, 224);
            this.itemsListBox.TabIndex = 1;
            // 
            // simpleFilterTypeComboBox
            // 
            this.simpleFilterTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleFilterTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.simpleFilterTypeComboBox.FormattingEnabled = true;
            this.simpleFilterTypeComboBox.Location = new System.Drawing.Point(61, 3);
            this.simpleFilterTypeComboBox.Name = "simpleFilterTypeComboBox";
            this.simpleFilterTypeComboBox.Size = new System.Drawing.Size(197, 21);
            this.simpleFilterTypeComboBox.TabIndex = 0;
            this.simpleFilterTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.simpleFilterTypeComboBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.nameLabel);
            this.panel1.Controls.Add(this.nameTextBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 276);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(488, 36);
            this.panel1.TabIndex = 0;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 9);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(49, 13);
            this.nameLabel.TabIndex = 7;
            this.nameLabel.Text = "##Name";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.Location = new System.Drawing.Point(73, 6);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(412, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // FilterDefinitionForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(512, 436);
            this.Controls.Add(this.settingsGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.definitionGroupBox);
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterDefinitionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter Definition";
            this.Load += new System.EventHandler(this.FilterDefinitionForm_Load);
            this.settingsGroupBox.ResumeLayout(false);
            this.settingsGroupBox.PerformLayout();
            this.definitionGroupBox.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox settingsGroupBox;
        private System.Windows.Forms.TextBox filterNameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label filterTypeLabel;
        private System.Windows.Forms.GroupBox definitionGroupBox;
        private System.Windows.Forms.Button addItemButton;
        private System.Windows.Forms.ComboBox simpleFilterTypeComboBox;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox filterListBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox itemsListBox;
        private System.Windows.Forms.Button removeAllButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.RadioButton globalFilterRadioButton;
        private System.Windows.Forms.RadioButton projectFilterRadioButton;
        private System.Windows.Forms.Button addNewCustomButton;
        private System.Windows.Forms.Button addNegativeButton;
    }
}
