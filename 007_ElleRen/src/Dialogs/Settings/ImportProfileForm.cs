/*
 * Lets the user pick which parts of a stored profile to import and turns that choice into two
 * lists of names. Every check box starts checked. When OK is clicked, OkButton_Click adds relative
 * folder names to ProfileFolders and relative file names to ProfileFiles, and the caller reads
 * both after the dialog closes. The Environment box and its five child boxes are kept in step:
 * changing a child recomputes the parent's three-state value, and a focused click on the parent
 * enables or disables the children.
 */
using GarreTix.Controls.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Settings
{
    public class ImportProfileForm : DialogForm
    {
        Button cancelButton;
        Button okButton;
        private CheckBox settingsCheckBox;
        private CheckBox designPatternsCheckBox;
        private CheckBox diagramTemplatesCheckBox;
        private CheckBox environmentCheckBox;
        private CheckBox filtersCheckBox;
        private CheckBox graphicsCheckBox;
        private CheckBox listsCheckBox;
        private CheckBox reportsCheckBox;
        private CheckBox dialogSizesCheckBox;
        private CheckBox layoutCheckBox;
        private CheckBox toolboxCheckBox;
        private CheckBox toolSettingsCheckBox;
        private CheckBox othersCheckBox;
        private CheckBox macrosCheckBox;
        private CheckBox styleSetsCheckBox;
        private CheckBox templatesCheckBox;
        private CheckBox typesCheckBox;
        private CheckBox customDiagramsCheckBox;

        public override String LocalizedFormName => "ImportProfileForm";

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes these lists into
        /// InitializeComponent. Both start empty and are only appended to.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<String> ProfileFolders { get; set; } = new();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<String> ProfileFiles { get; set; } = new();

        private IContainer components = null;

        public ImportProfileForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the OK click, and the button's DialogResult then closes the dialog, so callers
        /// read the lists only after OK.
        /// </summary>
        private void OkButton_Click(Object sender, EventArgs e)
        {
            if (settingsCheckBox.Checked) ProfileFiles.Add("userSettings.xml");
            if (customDiagramsCheckBox.Checked) ProfileFolders.Add("CustomDiagrams");
            if (designPatternsCheckBox.Checked) ProfileFolders.Add("DesignPatterns");
            if (diagramTemplatesCheckBox.Checked) ProfileFolders.Add("DiagramTemplates");

            // A fully checked Environment box imports the whole folder. An indeterminate one
            // imports only its checked children as single files; for example, with Layout and
            // Toolbox checked it adds Environment/Layout.xml and Environment/Toolbox.xml. An
            // unchecked one adds nothing.
            if (environmentCheckBox.CheckState == CheckState.Checked)
            {
                ProfileFolders.Add("Environment");
            }
            else if (environmentCheckBox.CheckState == CheckState.Indeterminate)
            {
                // othersCheckBox has no entry here, so if it is the only child checked, nothing
                // from Environment is added.
                if (dialogSizesCheckBox.Checked) ProfileFiles.Add("Environment/DialogSizes.xml");
                if (layoutCheckBox.Checked) ProfileFiles.Add("Environment/Layout.xml");
                if (toolboxCheckBox.Checked) ProfileFiles.Add("Environment/Toolbox.xml");
                if (toolSettingsCheckBox.Checked) ProfileFiles.Add("Environment/ToolSettings.xml");
            }

            if (filtersCheckBox.Checked) ProfileFolders.Add("Filters");
            if (graphicsCheckBox.Checked) ProfileFolders.Add("Graphics");
            if (listsCheckBox.Checked) ProfileFolders.Add("Lists");
            if (macrosCheckBox.Checked) ProfileFolders.Add("Macros");
            if (reportsCheckBox.Checked) ProfileFolders.Add("Reports");
            if (styleSetsCheckBox.Checked) ProfileFolders.Add("StyleSets");
            if (templatesCheckBox.Checked) ProfileFolders.Add("Templates");
            if (typesCheckBox.Checked) ProfileFolders.Add("Types");
        }

        /// <summary>
        /// Changes only the Enabled state of the five children, not their check marks. The focus
        /// test lets it react to user clicks but ignore the CheckState writes that
        /// UpdateEnvironmentCheckBox makes while a child box has focus.
        /// </summary>
        private void EnvironmentCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            if (!environmentCheckBox.Focused) return;
            var on = environmentCheckBox.Checked;
            dialogSizesCheckBox.Enabled = on;
            layoutCheckBox.Enabled = on;
            toolboxCheckBox.Enabled = on;
            toolSettingsCheckBox.Enabled = on;
            othersCheckBox.Enabled = on;
        }

        /// <summary>
        /// Each of the five child handlers only recomputes the parent box.
        /// </summary>
        private void DialogSizesCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateEnvironmentCheckBox();
        }

        private void LayoutCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateEnvironmentCheckBox();
        }

        private void ToolboxCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateEnvironmentCheckBox();
        }

        private void ToolSettingsCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateEnvironmentCheckBox();
        }

        private void OthersCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            UpdateEnvironmentCheckBox();
        }

        /// <summary>
        /// Derives the parent's three-state value from the five children. All checked gives
        /// Checked, none gives Unchecked, and any mix, such as 3 of 5, gives Indeterminate, which
        /// OkButton_Click reads as a request for single files.
        /// </summary>
        private void UpdateEnvironmentCheckBox()
        {
            var isChecked = dialogSizesCheckBox.Checked && layoutCheckBox.Checked && toolboxCheckBox.Checked && toolSettingsCheckBox.Checked && othersCheckBox.Checked;
            var isNotChecked = !dialogSizesCheckBox.Checked && !layoutCheckBox.Checked && !toolboxCheckBox.Checked && !toolSettingsCheckBox.Checked && !othersCheckBox.Checked;
            if (isChecked) environmentCheckBox.CheckState = CheckState.Checked;
            else if (isNotChecked) environmentCheckBox.CheckState = CheckState.Unchecked;
            else environmentCheckBox.CheckState = CheckState.Indeterminate;
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every check box starts checked and every Environment child starts enabled, which matches
        /// a fully checked parent.
        /// </summary>
        private void InitializeComponent()
        {
            cancelButton = new Button();
            okButton = new Button();
            settingsCheckBox = new CheckBox();
            designPatternsCheckBox = new CheckBox();
            diagramTemplatesCheckBox = new CheckBox();
            environmentCheckBox = new CheckBox();
            filtersCheckBox = new CheckBox();
            graphicsCheckBox = new CheckBox();
            listsCheckBox = new CheckBox();
            reportsCheckBox = new CheckBox();
            dialogSizesCheckBox = new CheckBox();
            layoutCheckBox = new CheckBox();
            toolboxCheckBox = new CheckBox();
            toolSettingsCheckBox = new CheckBox();
            othersCheckBox = new CheckBox();
            macrosCheckBox = new CheckBox();
            styleSetsCheckBox = new CheckBox();
            templatesCheckBox = new CheckBox();
            typesCheckBox = new CheckBox();
            customDiagramsCheckBox = new CheckBox();
            SuspendLayout();
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(401, 354);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 19;
            cancelButton.Text = "%%Buttons.Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new System.Drawing.Point(320, 354);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 18;
            okButton.Text = "%%Buttons.Ok";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            // 
            // settingsCheckBox
            // 
            settingsCheckBox.AutoSize = true;
            settingsCheckBox.Checked = true;
            settingsCheckBox.CheckState = CheckState.Checked;
            settingsCheckBox.Location = new System.Drawing.Point(12, 12);
            settingsCheckBox.Name = "settingsCheckBox";
            settingsCheckBox.Size = new System.Drawing.Size(82, 19);
            settingsCheckBox.TabIndex = 0;
            settingsCheckBox.Text = "##Settings";
            settingsCheckBox.UseVisualStyleBackColor = true;
            // 
            // designPatternsCheckBox
            // 
            designPatternsCheckBox.AutoSize = true;
            designPatternsCheckBox.Checked = true;
            designPatternsCheckBox.CheckState = CheckState.Checked;
            designPatternsCheckBox.Location = new System.Drawing.Point(12, 62);
            designPatternsCheckBox.Name = "designPatternsCheckBox";
            designPatternsCheckBox.Size = new System.Drawing.Size(119, 19);
            designPatternsCheckBox.TabIndex = 2;
            designPatternsCheckBox.Text = "##DesignPatterns";
            designPatternsCheckBox.UseVisualStyleBackColor = true;
            // 
            // diagramTemplatesCheckBox
            // 
            diagramTemplatesCheckBox.AutoSize = true;
            diagramTemplatesCheckBox.Checked = true;
            diagramTemplatesCheckBox.CheckState = CheckState.Checked;
            diagramTemplatesCheckBox.Location = new System.Drawing.Point(12, 87);
            diagramTemplatesCheckBox.Name = "diagramTemplatesCheckBox";
            diagramTemplatesCheckBox.Size = new System.Drawing.Size(138, 19);
            diagramTemplatesCheckBox.TabIndex = 3;
            diagramTemplatesCheckBox.Text = "##DiagramTemplates";
            diagramTemplatesCheckBox.UseVisualStyleBackColor = true;
            // 
            // environmentCheckBox
            // 
            environmentCheckBox.AutoSize = true;
            environmentCheckBox.Checked = true;
            environmentCheckBox.CheckState = CheckState.Checked;
            environmentCheckBox.Location = new System.Drawing.Point(277, 12);
            environmentCheckBox.Name = "environmentCheckBox";
            environmentCheckBox.Size = new System.Drawing.Size(108, 19);
            environmentCheckBox.TabIndex = 12;
            environmentCheckBox.Text = "##Environment";
            environmentCheckBox.UseVisualStyleBackColor = true;
            environmentCheckBox.CheckedChanged += EnvironmentCheckBox_CheckedChanged;
            // 
            // filtersCheckBox
            // 
            filtersCheckBox.AutoSize = true;
            filtersCheckBox.Checked = true;
            filtersCheckBox.CheckState = CheckState.Checked;
            filtersCheckBox.Location = new System.Drawing.Point(12, 112);
            filtersCheckBox.Name = "filtersCheckBox";
            filtersCheckBox.Size = new System.Drawing.Size(71, 19);
            filtersCheckBox.TabIndex = 4;
            filtersCheckBox.Text = "##Filters";
            filtersCheckBox.UseVisualStyleBackColor = true;
            // 
            // graphicsCheckBox
            // 
            graphicsCheckBox.AutoSize = true;
            graphicsCheckBox.Checked = true;
            graphicsCheckBox.CheckState = CheckState.Checked;
            graphicsCheckBox.Location = new System.Drawing.Point(12, 137);
            graphicsCheckBox.Name = "graphicsCheckBox";
            graphicsCheckBox.Size = new System.Drawing.Size(86, 19);
            graphicsCheckBox.TabIndex = 5;
            graphicsCheckBox.Text = "##Graphics";
            graphicsCheckBox.UseVisualStyleBackColor = true;
            // 
            // listsCheckBox
            // 
            listsCheckBox.AutoSize = true;
            listsCheckBox.Checked = true;
            listsCheckBox.CheckState = CheckState.Checked;
            listsCheckBox.Location = new System.Drawing.Point(12, 162);
            listsCheckBox.Name = "listsCheckBox";
            listsCheckBox.Size = new System.Drawing.Size(63, 19);
            listsCheckBox.TabIndex = 6;
            listsCheckBox.Text = "##Lists";
            listsCheckBox.UseVisualStyleBackColor = true;
            // 
            // reportsCheckBox
            // 
            reportsCheckBox.AutoSize = true;
            reportsCheckBox.Checked = true;
            reportsCheckBox.CheckState = CheckState.Checked;
            reportsCheckBox.Location = new System.Drawing.Point(12, 212);
            reportsCheckBox.Name = "reportsCheckBox";
            reportsCheckBox.Size = new System.Drawing.Size(80, 19);
            reportsCheckBox.TabIndex = 8;
            reportsCheckBox.Text = "##Reports";
            reportsCheckBox.UseVisualStyleBackColor = true;
            // 
            // dialogSizesCheckBox
            // 
            dialogSizesCheckBox.AutoSize = true;
            dialogSizesCheckBox.Checked = true;
            dialogSizesCheckBox.CheckState = CheckState.Checked;
            dialogSizesCheckBox.Location = new System.Drawing.Point(307, 37);
            dialogSizesCheckBox.Name = "dialogSizesCheckBox";
            dialogSizesCheckBox.Size = new System.Drawing.Size(99, 19);
            dialogSizesCheckBox.TabIndex = 13;
            dialogSizesCheckBox.Text = "##DialogSizes";
            dialogSizesCheckBox.UseVisualStyleBackColor = true;
            dialogSizesCheckBox.CheckedChanged += DialogSizesCheckBox_CheckedChanged;
            // 
            // layoutCheckBox
            // 
            layoutCheckBox.AutoSize = true;
            layoutCheckBox.Checked = true;
            layoutCheckBox.CheckState = CheckState.Checked;
            layoutCheckBox.Location = new System.Drawing.Point(307, 62);
            layoutCheckBox.Name = "layoutCheckBox";
            layoutCheckBox.Size = new System.Drawing.Size(76, 19);
            layoutCheckBox.TabIndex = 14;
            layoutCheckBox.Text = "##Layout";
            layoutCheckBox.UseVisualStyleBackColor = true;
            layoutCheckBox.CheckedChanged += LayoutCheckBox_CheckedChanged;
            // 
            // toolboxCheckBox
            // 
            toolboxCheckBox.AutoSize = true;
            toolboxCheckBox.Checked = true;
            toolboxCheckBox.CheckState = CheckState.Checked;
            toolboxCheckBox.Location = new System.Drawing.Point(307, 87);
            toolboxCheckBox.Name = "toolboxCheckBox";
            toolboxCheckBox.Size = new System.Drawing.Size(82, 19);
            toolboxCheckBox.TabIndex = 15;
            toolboxCheckBox.Text = "##Toolbox";
            toolboxCheckBox.UseVisualStyleBackColor = true;
            toolboxCheckBox.CheckedChanged += ToolboxCheckBox_CheckedChanged;
            // 
            // toolSettingsCheckBox
            // 
            toolSettingsCheckBox.AutoSize = true;
            toolSettingsCheckBox.Checked = true;
            toolSettingsCheckBox.CheckState = CheckState.Checked;
            toolSettingsCheckBox.Location = new System.Drawing.Point(307, 112);
            toolSettingsCheckBox.Name = "toolSettingsCheckBox";
            toolSettingsCheckBox.Size = new System.Drawing.Size(104, 19);
            toolSettingsCheckBox.TabIndex = 16;
            toolSettingsCheckBox.Text = "##ToolSettings";
            toolSettingsCheckBox.UseVisualStyleBackColor = true;
            toolSettingsCheckBox.CheckedChanged += ToolSettingsCheckBox_CheckedChanged;
            // 
            // othersCheckBox
            // 
            othersCheckBox.AutoSize = true;
            othersCheckBox.Checked = true;
            othersCheckBox.CheckState = CheckState.Checked;
            othersCheckBox.Location = new System.Drawing.Point(307, 137);
            othersCheckBox.Name = "othersCheckBox";
            othersCheckBox.Size = new System.Drawing.Size(75, 19);
            othersCheckBox.TabIndex = 17;
            othersCheckBox.Text = "##Others";
            othersCheckBox.UseVisualStyleBackColor = true;
            othersCheckBox.CheckedChanged += OthersCheckBox_CheckedChanged;
            // 
            // macrosCheckBox
            // 
            macrosCheckBox.AutoSize = true;
            macrosCheckBox.Checked = true;
            macrosCheckBox.CheckState = CheckState.Checked;
            macrosCheckBox.Location = new System.Drawing.Point(12, 187);
            macrosCheckBox.Name = "macrosCheckBox";
            macrosCheckBox.Size = new System.Drawing.Size(79, 19);
            macrosCheckBox.TabIndex = 7;
            macrosCheckBox.Text = "##Macros";
            macrosCheckBox.UseVisualStyleBackColor = true;
            // 
            // styleSetsCheckBox
            // 
            styleSetsCheckBox.AutoSize = true;
            styleSetsCheckBox.Checked = true;
            styleSetsCheckBox.CheckState = CheckState.Checked;
            styleSetsCheckBox.Location = new System.Drawing.Point(12, 237);
            styleSetsCheckBox.Name = "styleSetsCheckBox";
            styleSetsCheckBox.Size = new System.Drawing.Size(86, 19);
            styleSetsCheckBox.TabIndex = 9;
            styleSetsCheckBox.Text = "##StyleSets";
            styleSetsCheckBox.UseVisualStyleBackColor = true;
            // 
            // templatesCheckBox
            // 
            templatesCheckBox.AutoSize = true;
            templatesCheckBox.Checked = true;
            templatesCheckBox.CheckState = CheckState.Checked;
            templatesCheckBox.Location = new System.Drawing.Point(12, 262);
            templatesCheckBox.Name = "templatesCheckBox";
            templatesCheckBox.Size = new System.Drawing.Size(93, 19);
            templatesCheckBox.TabIndex = 10;
            templatesCheckBox.Text = "##Templates";
            templatesCheckBox.UseVisualStyleBackColor = true;
            // 
            // typesCheckBox
            // 
            typesCheckBox.AutoSize = true;
            typesCheckBox.Checked = true;
            typesCheckBox.CheckState = CheckState.Checked;
            typesCheckBox.Location = new System.Drawing.Point(12, 287);
            typesCheckBox.Name = "typesCheckBox";
            typesCheckBox.Size = new System.Drawing.Size(69, 19);
            typesCheckBox.TabIndex = 11;
            typesCheckBox.Text = "##Types";
            typesCheckBox.UseVisualStyleBackColor = true;
            // 
            // customDiagramsCheckBox
            // 
            customDiagramsCheckBox.AutoSize = true;
            customDiagramsCheckBox.Checked = true;
            customDiagramsCheckBox.CheckState = CheckState.Checked;
            customDiagramsCheckBox.Location = new System.Drawing.Point(12, 37);
            customDiagramsCheckBox.Name = "customDiagramsCheckBox";
            customDiagramsCheckBox.Size = new System.Drawing.Size(132, 19);
            customDiagramsCheckBox.TabIndex = 1;
            customDiagramsCheckBox.Text = "##CustomDiagrams";
            customDiagramsCheckBox.UseVisualStyleBackColor = true;
            // 
            // ImportProfileForm
            // 
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = okButton;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(488, 389);
            Controls.Add(customDiagramsCheckBox);
            Controls.Add(typesCheckBox);
            Controls.Add(templatesCheckBox);
            Controls.Add(styleSetsCheckBox);
            Controls.Add(macrosCheckBox);
            Controls.Add(othersCheckBox);
            Controls.Add(toolSettingsCheckBox);
            Controls.Add(toolboxCheckBox);
            Controls.Add(layoutCheckBox);
            Controls.Add(dialogSizesCheckBox);
            Controls.Add(reportsCheckBox);
            Controls.Add(listsCheckBox);
            Controls.Add(graphicsCheckBox);
            Controls.Add(filtersCheckBox);
            Controls.Add(environmentCheckBox);
            Controls.Add(diagramTemplatesCheckBox);
            Controls.Add(designPatternsCheckBox);
            Controls.Add(settingsCheckBox);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImportProfileForm";
            ShowIcon = false;
            Text = "ImportProfileForm";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
