namespace ElleRen.Dialogs.Lists.TaggedValues
{
    partial class TaggedValueForm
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt
        /// der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new System.Windows.Forms.Button();
            okButton = new System.Windows.Forms.Button();
            tagNameLabel = new System.Windows.Forms.Label();
            nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            tabControl = new System.Windows.Forms.TabControl();
            generalTabPage = new System.Windows.Forms.TabPage();
            defaultValueLabel = new System.Windows.Forms.Label();
            defaultValuePanel = new System.Windows.Forms.Panel();
            multipleValuesCheckBox = new System.Windows.Forms.CheckBox();
            typeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
            typeLabel = new System.Windows.Forms.Label();
            appliesToTabPage = new System.Windows.Forms.TabPage();
            removeButton = new System.Windows.Forms.Button();
            addTypesButton = new System.Windows.Forms.Button();
            addStereotypedTypeButton = new System.Windows.Forms.Button();
            applyToTypesListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            isHiddenCheckBox = new System.Windows.Forms.CheckBox();
            tabControl.SuspendLayout();
            generalTabPage.SuspendLayout();
            appliesToTabPage.SuspendLayout();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(374, 293);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(293, 293);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 1;
            okButton.Text = "%%Buttons.OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // tagNameLabel
            // 
            tagNameLabel.AutoSize = true;
            tagNameLabel.Location = new System.Drawing.Point(6, 9);
            tagNameLabel.Name = "tagNameLabel";
            tagNameLabel.Size = new System.Drawing.Size(49, 13);
            tagNameLabel.TabIndex = 0;
            tagNameLabel.Text = "##Name";
            // 
            // nameTextBox
            // 
            nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            nameTextBox.Location = new System.Drawing.Point(84, 6);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Size = new System.Drawing.Size(339, 20);
            nameTextBox.TabIndex = 1;
            nameTextBox.TextChanged += nameTextBox_TextChanged;
            // 
            // tabControl
            // 
            tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            tabControl.Controls.Add(generalTabPage);
            tabControl.Controls.Add(appliesToTabPage);
            tabControl.Location = new System.Drawing.Point(12, 12);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(437, 275);
            tabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            generalTabPage.Controls.Add(isHiddenCheckBox);
            generalTabPage.Controls.Add(defaultValueLabel);
            generalTabPage.Controls.Add(defaultValuePanel);
            generalTabPage.Controls.Add(multipleValuesCheckBox);
            generalTabPage.Controls.Add(typeComboBox);
            generalTabPage.Controls.Add(typeLabel);
            generalTabPage.Controls.Add(nameTextBox);
            generalTabPage.Controls.Add(tagNameLabel);
            generalTabPage.Location = new System.Drawing.Point(4, 22);
            generalTabPage.Name = "generalTabPage";
            generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            generalTabPage.Size = new System.Drawing.Size(429, 249);
            generalTabPage.TabIndex = 0;
            generalTabPage.Text = "##General";
            generalTabPage.UseVisualStyleBackColor = true;
            // 
            // defaultValueLabel
            // 
            defaultValueLabel.AutoSize = true;
            defaultValueLabel.Location = new System.Drawing.Point(6, 108);
            defaultValueLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            defaultValueLabel.Name = "defaultValueLabel";
            defaultValueLabel.Size = new System.Drawing.Size(82, 13);
            defaultValueLabel.TabIndex = 6;
            defaultValueLabel.Text = "##DefaultValue";
            // 
            // defaultValuePanel
            // 
            defaultValuePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            defaultValuePanel.Location = new System.Drawing.Point(9, 127);
            defaultValuePanel.Name = "defaultValuePanel";
            defaultValuePanel.Size = new System.Drawing.Size(414, 116);
            defaultValuePanel.TabIndex = 7;
            // 
            // multipleValuesCheckBox
            // 
            multipleValuesCheckBox.AutoSize = true;
            multipleValuesCheckBox.Location = new System.Drawing.Point(9, 59);
            multipleValuesCheckBox.Name = "multipleValuesCheckBox";
            multipleValuesCheckBox.Size = new System.Drawing.Size(108, 17);
            multipleValuesCheckBox.TabIndex = 4;
            multipleValuesCheckBox.Text = "##MultipleValues";
            multipleValuesCheckBox.UseVisualStyleBackColor = true;
            multipleValuesCheckBox.CheckedChanged += multipleValuesCheckBox_CheckedChanged;
            // 
            // typeComboBox
            // 
            typeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            typeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
            typeComboBox.Location = new System.Drawing.Point(84, 32);
            typeComboBox.Name = "typeComboBox";
            typeComboBox.Size = new System.Drawing.Size(339, 21);
            typeComboBox.TabIndex = 3;
            typeComboBox.SelectedIndexChanged += typeComboBox_SelectedIndexChanged;
            // 
            // typeLabel
            // 
            typeLabel.AutoSize = true;
            typeLabel.Location = new System.Drawing.Point(6, 35);
            typeLabel.Name = "typeLabel";
            typeLabel.Size = new System.Drawing.Size(45, 13);
            typeLabel.TabIndex = 2;
            typeLabel.Text = "##Type";
            // 
            // appliesToTabPage
            // 
            appliesToTabPage.Controls.Add(removeButton);
            appliesToTabPage.Controls.Add(addTypesButton);
            appliesToTabPage.Controls.Add(addStereotypedTypeButton);
            appliesToTabPage.Controls.Add(applyToTypesListBox);
            appliesToTabPage.Location = new System.Drawing.Point(4, 22);
            appliesToTabPage.Name = "appliesToTabPage";
            appliesToTabPage.Padding = new System.Windows.Forms.Padding(3);
            appliesToTabPage.Size = new System.Drawing.Size(429, 249);
            appliesToTabPage.TabIndex = 1;
            appliesToTabPage.Text = "##AppliesTo";
            appliesToTabPage.UseVisualStyleBackColor = true;
            // 
            // removeButton
            // 
            removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            removeButton.Location = new System.Drawing.Point(238, 220);
            removeButton.Name = "removeButton";
            removeButton.Size = new System.Drawing.Size(75, 23);
            removeButton.TabIndex = 4;
            removeButton.Text = "##Remove";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += removeButton_Click;
            // 
            // addTypesButton
            // 
            addTypesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            addTypesButton.Location = new System.Drawing.Point(122, 220);
            addTypesButton.Name = "addTypesButton";
            addTypesButton.Size = new System.Drawing.Size(110, 23);
            addTypesButton.TabIndex = 3;
            addTypesButton.Text = "##AddTypes";
            addTypesButton.UseVisualStyleBackColor = true;
            addTypesButton.Click += addTypesButton_Click;
            // 
            // addStereotypedTypeButton
            // 
            addStereotypedTypeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            addStereotypedTypeButton.Location = new System.Drawing.Point(6, 220);
            addStereotypedTypeButton.Name = "addStereotypedTypeButton";
            addStereotypedTypeButton.Size = new System.Drawing.Size(110, 23);
            addStereotypedTypeButton.TabIndex = 2;
            addStereotypedTypeButton.Text = "##AddStereotyped";
            addStereotypedTypeButton.UseVisualStyleBackColor = true;
            addStereotypedTypeButton.Click += addStereotypedTypeButton_Click;
            // 
            // applyToTypesListBox
            // 
            applyToTypesListBox.AllowDrop = true;
            applyToTypesListBox.AllowItemMoving = false;
            applyToTypesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            applyToTypesListBox.AutoHideScrollbar = false;
            applyToTypesListBox.BackColor = System.Drawing.SystemColors.Window;
            applyToTypesListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            applyToTypesListBox.CheckOnClick = false;
            applyToTypesListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            applyToTypesListBox.BasicGroupHeaderHeight = 18;
            applyToTypesListBox.BasicItemHeight = 20;
            applyToTypesListBox.ListBoxType = null;
            applyToTypesListBox.Location = new System.Drawing.Point(6, 6);
            applyToTypesListBox.Name = "applyToTypesListBox";
            applyToTypesListBox.ScrollY = 0;
            applyToTypesListBox.SelectedIndex = -1;
            applyToTypesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            applyToTypesListBox.ShowCheckBoxes = false;
            applyToTypesListBox.Size = new System.Drawing.Size(417, 208);
            applyToTypesListBox.TabIndex = 1;
            // 
            // isHiddenCheckBox
            // 
            isHiddenCheckBox.AutoSize = true;
            isHiddenCheckBox.Location = new System.Drawing.Point(9, 82);
            isHiddenCheckBox.Name = "isHiddenCheckBox";
            isHiddenCheckBox.Size = new System.Drawing.Size(82, 17);
            isHiddenCheckBox.TabIndex = 5;
            isHiddenCheckBox.Text = "##IsHidden";
            isHiddenCheckBox.UseVisualStyleBackColor = true;
            isHiddenCheckBox.CheckedChanged += isHiddenCheckBox_CheckedChanged;
            // 
            // TaggedValueForm
            // 
            AcceptButton = okButton;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(461, 328);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(tabControl);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Location = new System.Drawing.Point(0, 0);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TaggedValueForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "TaggedValueForm";
            tabControl.ResumeLayout(false);
            generalTabPage.ResumeLayout(false);
            generalTabPage.PerformLayout();
            appliesToTabPage.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        public override string LocalizedFormName => "TaggedValueForm";

        private ElleRen.Core.Projecting.TaggedValues.DefaultTaggedValue editedTaggedValue = null;

        private ITaggedValueEditor activeEditor = null;

        private GarreTix.Localization.Special.LocalizedEnumeration<ElleRen.Core.Projecting.TaggedValueType> taggedValueTypes = null;

        private bool contentWasChanged = false;

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label tagNameLabel;
        private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private System.Windows.Forms.TabPage appliesToTabPage;
        private GarreTix.Controls.ThemedControls.ThemedComboBox typeComboBox;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.CheckBox multipleValuesCheckBox;
        private System.Windows.Forms.Label defaultValueLabel;
        private System.Windows.Forms.Panel defaultValuePanel;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addTypesButton;
        private System.Windows.Forms.Button addStereotypedTypeButton;
        private GarreTix.Controls.EnhancedList.EnhancedListBox applyToTypesListBox;
        private System.Windows.Forms.CheckBox isHiddenCheckBox;
    }
}
