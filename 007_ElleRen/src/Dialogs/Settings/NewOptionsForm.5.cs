/*
 * Switches the settings dialog between pages and builds its layout. Selecting a left-menu entry
 * hides the current page, then shows either the field list (filled from the entry's field groups)
 * or the editor control held in its tag, and reapplies the filter text. InitializeComponent puts
 * the filter box above the menu and stacks the field list and hidden editors in the right panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ElleRen.Dialogs.Settings.Folders;

using static GarreTix.Controls.VerticalMenu.VerticalMenuControl;
using ElleRen.Dialogs.Settings.UserActions;
using GarreTix.Controls.FieldList;

namespace ElleRen.Dialogs.Settings
{
    public partial class NewOptionsForm : GarreTix.Controls.Base.DialogForm
    {
        private void OpenSettingsTab(GarreTix.Controls.VerticalMenu.MenuItem tab)
        {
            // The page swap itself happens in SettingGroupsMenu_SelectedItemChanged.
            settingGroupsMenu.SelectedItem = tab;
        }

        public void OpenServerSettingsTab()
        {
            // Records Server as the start-up tab as well as selecting it now.
            this.startUpTab = SettingsTab.Server;
            OpenSettingsTab(this.serverTab);
        }

        private void ClearFilterButton_Click(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged, which SettingFilterTextBox_TextChanged
            // handles.
            settingFilterTextBox.Text = "";
        }

        private void SettingGroupsMenu_MenuItemClick(object sender, GarreTix.Controls.VerticalMenu.MenuItemEventArgs e)
        {
            settingGroupsMenu.SelectedItem = e.MenuItem;
        }

        private void SettingGroupsMenu_SelectedItemChanged(object sender, GarreTix.Controls.VerticalMenu.MenuItemEventArgs e)
        {
            if (settingGroupsMenu.SelectedItem != null)
            {
                if (settingGroupsMenu.SelectedItem?.Tag is List<FieldGroup> group)
                {
                    HideSettingControls();
                    fieldsControl.Visible = true;
                    ShowFields(group);
                }
                else if (settingGroupsMenu.SelectedItem?.Tag is Control control)
                {
                    // Show specific controls.
                    HideSettingControls();
                    fieldsControl.Visible = false;
                    control.Visible = true;
                }
            }
            // Runs even with no selection or an unmatched tag, so every selection change reapplies
            // the filter.
            fieldsControl.Filter = settingFilterTextBox.Text;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewOptionsForm));
            this.moreButton = new Button();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.fieldsControl = new FieldListControl();
            this.settingFilterTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
            this.findSettingLabel = new Label();
            this.toolStripEditorControl = new ToolStripEditorControl();
            this.menuEditorControl = new MenuEditorControl();
            this.ribbonEditorControl = new RibbonEditorControl();
            this.defaultFoldersControl = new DefaultFoldersControl();
            this.splitContainer = new GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer();
            this.settingGroupsMenu = new GarreTix.Controls.VerticalMenu.VerticalMenuControl();
            this.filterPanel = new Panel();
            this.clearFilterButton = new Button();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // moreButton
            // 
            this.moreButton.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.moreButton.Location = new System.Drawing.Point(12, 557);
            this.moreButton.Name = "moreButton";
            this.moreButton.Size = new System.Drawing.Size(135, 23);
            this.moreButton.TabIndex = 6;
            this.moreButton.Text = "##More";
            this.moreButton.UseVisualStyleBackColor = true;
            this.moreButton.Click += new EventHandler(this.MoreButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(787, 557);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "%%Buttons.Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(706, 557);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "%%Buttons.Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // fieldsControl
            // 
            this.fieldsControl.BackColor = System.Drawing.SystemColors.Control;
            this.fieldsControl.Dock = DockStyle.Fill;
            this.fieldsControl.FieldOffset = 5;
            this.fieldsControl.Filter = null;
            this.fieldsControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fieldsControl.GroupFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.fieldsControl.LabelColumnAutoWidth = false;
            this.fieldsControl.LabelColumnWidth = 170;
            this.fieldsControl.Localizer = null;
            this.fieldsControl.Location = new System.Drawing.Point(0, 0);
            this.fieldsControl.Name = "fieldsControl";
            this.fieldsControl.RootGroup = null;
            this.fieldsControl.Size = new System.Drawing.Size(562, 539);
            this.fieldsControl.TabIndex = 7;
            // 
            // settingFilterTextBox
            // 
            this.settingFilterTextBox.AcceptsReturn = false;
            this.settingFilterTextBox.AcceptsTab = false;
            this.settingFilterTextBox.AutoCompleteMode = AutoCompleteMode.None;
            this.settingFilterTextBox.AutoCompleteSource = AutoCompleteSource.None;
            this.settingFilterTextBox.AutoHeight = false;
            this.settingFilterTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.settingFilterTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.settingFilterTextBox.CharacterCasing = CharacterCasing.Normal;
            this.settingFilterTextBox.Dock = DockStyle.Fill;
            this.settingFilterTextBox.Location = new System.Drawing.Point(89, 0);
            this.settingFilterTextBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.settingFilterTextBox.MaxLength = 32767;
            this.settingFilterTextBox.Modified = false;
            this.settingFilterTextBox.Multiline = false;
            this.settingFilterTextBox.Name = "settingFilterTextBox";
            this.settingFilterTextBox.PasswordChar = '\0';
            this.settingFilterTextBox.ReadOnly = false;
            this.settingFilterTextBox.ScrollBars = ScrollBars.None;
            this.settingFilterTextBox.SelectedText = "";
            this.settingFilterTextBox.SelectionLength = 0;
            this.settingFilterTextBox.SelectionStart = 0;
            this.settingFilterTextBox.ShowBorder = true;
            this.settingFilterTextBox.Size = new System.Drawing.Size(166, 24);
            this.settingFilterTextBox.TabIndex = 8;
            this.settingFilterTextBox.TextAlign = HorizontalAlignment.Left;
            this.settingFilterTextBox.UseDefaultTheme = true;
            this.settingFilterTextBox.UseSystemPasswordChar = false;
            this.settingFilterTextBox.UseSystemTheme = true;
            this.settingFilterTextBox.WaterMarkText = "";
            this.settingFilterTextBox.WordWrap = true;
            this.settingFilterTextBox.TextChanged += new EventHandler(this.SettingFilterTextBox_TextChanged);
            // 
            // findSettingLabel
            // 
            this.findSettingLabel.AutoSize = true;
            this.findSettingLabel.Dock = DockStyle.Left;
            this.findSettingLabel.Location = new System.Drawing.Point(0, 0);
            this.findSettingLabel.Name = "findSettingLabel";
            this.findSettingLabel.Padding = new System.Windows.Forms.Padding(0, 4, 8, 0);
            this.findSettingLabel.Size = new System.Drawing.Size(89, 19);
            this.findSettingLabel.TabIndex = 9;
            this.findSettingLabel.Text = "##FindSetting";
            // 
            // toolStripEditorControl
            // 
            this.toolStripEditorControl.Dock = DockStyle.Fill;
            this.toolStripEditorControl.GroupIcon = ((System.Drawing.Image)(resources.GetObject("toolStripEditorControl.GroupIcon")));
            this.toolStripEditorControl.Location = new System.Drawing.Point(0, 0);
            this.toolStripEditorControl.MainForm = null;
            this.toolStripEditorControl.Name = "toolStripEditorControl";
            this.toolStripEditorControl.Size = new System.Drawing.Size(562, 539);
            this.toolStripEditorControl.TabIndex = 14;
            this.toolStripEditorControl.Visible = false;
            // 
            // menuEditorControl
            // 
            this.menuEditorControl.Dock = DockStyle.Fill;
            this.menuEditorControl.GroupIcon = ((System.Drawing.Image)(resources.GetObject("menuEditorControl.GroupIcon")));
            this.menuEditorControl.Location = new System.Drawing.Point(0, 0);
            this.menuEditorControl.MainForm = null;
            this.menuEditorControl.Name = "menuEditorControl";
            this.menuEditorControl.Size = new System.Drawing.Size(562, 539);
            this.menuEditorControl.TabIndex = 13;
            this.menuEditorControl.Visible = false;
            // 
            // ribbonEditorControl
            // 
            this.ribbonEditorControl.Dock = DockStyle.Fill;
            this.ribbonEditorControl.GroupIcon = ((System.Drawing.Image)(resources.GetObject("ribbonEditorControl.GroupIcon")));
            this.ribbonEditorControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonEditorControl.MainForm = null;
            this.ribbonEditorControl.Name = "ribbonEditorControl";
            this.ribbonEditorControl.Size = new System.Drawing.Size(562, 539);
            this.ribbonEditorControl.TabIndex = 12;
            this.ribbonEditorControl.Visible = false;
            // 
            // defaultFoldersControl
            // 
            this.defaultFoldersControl.Dock = DockStyle.Fill;
            this.defaultFoldersControl.Location = new System.Drawing.Point(0, 0);
            this.defaultFoldersControl.Name = "defaultFoldersControl";
            this.defaultFoldersControl.Size = new System.Drawing.Size(562, 539);
            this.defaultFoldersControl.TabIndex = 11;
            this.defaultFoldersControl.Visible = false;
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer.Location = new System.Drawing.Point(12, 12);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = GarreTix.Controls.ImmediateSplitContainerControl.ImmediateSplitContainer.SplitterOrientation.Vertical;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.settingGroupsMenu);
            this.splitContainer.Panel1.Controls.Add(this.filterPanel);
            this.splitContainer.Panel1.Dock = DockStyle.Left;
            this.splitContainer.Panel1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Panel1.Name = "Panel1";
            this.splitContainer.Panel1.Size = new System.Drawing.Size(283, 539);
            this.splitContainer.Panel1.TabIndex = 2;

            this.splitContainer.Panel1Collapsed = false;
            this.splitContainer.Panel1Fixed = true;
            this.splitContainer.Panel1MinSize = 50;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.fieldsControl);
            this.splitContainer.Panel2.Controls.Add(this.toolStripEditorControl);
            this.splitContainer.Panel2.Controls.Add(this.menuEditorControl);
            this.splitContainer.Panel2.Controls.Add(this.ribbonEditorControl);
            this.splitContainer.Panel2.Controls.Add(this.defaultFoldersControl);
            this.splitContainer.Panel2.Dock = DockStyle.Fill;
            this.splitContainer.Panel2.Location = new System.Drawing.Point(288, 0);
            this.splitContainer.Panel2.Name = "Panel2";
            this.splitContainer.Panel2.Size = new System.Drawing.Size(562, 539);
            this.splitContainer.Panel2.TabIndex = 0;
            this.splitContainer.Panel2Collapsed = false;
            this.splitContainer.Panel2Fixed = false;
            this.splitContainer.Panel2MinSize = 50;
            this.splitContainer.Size = new System.Drawing.Size(850, 539);

            this.splitContainer.SplitterDistance = 283;
            this.splitContainer.TabIndex = 15;

            //
            //settingGroupsMenu
            //
            this.settingGroupsMenu.Dock = DockStyle.Fill;
            this.settingGroupsMenu.HoverItem = null;
            this.settingGroupsMenu.IconSize = 16;
            this.settingGroupsMenu.ItemHeight = 16;
            this.settingGroupsMenu.ItemOffset = 5;
            this.settingGroupsMenu.ItemPadding = 8;
            this.settingGroupsMenu.Location = new System.Drawing.Point(0, 34);
            this.settingGroupsMenu.Name = "settingGroupsMenu";
            this.settingGroupsMenu.Renderer = null;
            this.settingGroupsMenu.SelectedItem = null;
            this.settingGroupsMenu.Size = new System.Drawing.Size(283, 505);
            this.settingGroupsMenu.TabIndex = 16;
            this.settingGroupsMenu.MenuItemClick += new MenuItemEventHandler(this.SettingGroupsMenu_MenuItemClick);
            this.settingGroupsMenu.SelectedItemChanged += new MenuItemEventHandler(this.SettingGroupsMenu_SelectedItemChanged);

            //
            //filterPanel
            //
            this.filterPanel.Controls.Add(this.settingFilterTextBox);
            this.filterPanel.Controls.Add(this.clearFilterButton);
            this.filterPanel.Controls.Add(this.findSettingLabel);
            this.filterPanel.Dock = DockStyle.Top;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.filterPanel.Size = new System.Drawing.Size(283, 34);
            this.filterPanel.TabIndex = 0;

            //
            //clearFilterButton
            //
            this.clearFilterButton.Dock = DockStyle.Right;
            this.clearFilterButton.Location = new System.Drawing.Point(255, 0);
            this.clearFilterButton.Name = "clearFilterButton";
            this.clearFilterButton.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.clearFilterButton.Size = new System.Drawing.Size(28, 24);
            this.clearFilterButton.TabIndex = 10;
            this.clearFilterButton.UseVisualStyleBackColor = true;
            this.clearFilterButton.Visible = false;
            this.clearFilterButton.Click += new EventHandler(this.ClearFilterButton_Click);
            // 
            // NewOptionsForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(874, 592);
            this.Controls.Add(this.moreButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.splitContainer);
            this.Name = "NewOptionsForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "NewOptionsForm";
            this.FormClosing += new FormClosingEventHandler(this.NewOptionsForm_FormClosing);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
