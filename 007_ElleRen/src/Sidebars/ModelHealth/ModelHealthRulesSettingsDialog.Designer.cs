using GarreTix.Controls;

using System.Windows.Forms;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Sidebars.ModelHealth
{
    partial class ModelHealthRulesSettingsDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Button okButton;
        private Button cancelButton;
        private Button enableAllButton;
        private Button disableAllButton;

        private EnhancedListBox rulesCheckedListBox;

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

        private void InitializeComponent()
        {
            this.rulesCheckedListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.enableAllButton = new System.Windows.Forms.Button();
            this.disableAllButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rulesCheckedListBox
            // 
            this.rulesCheckedListBox.AllowDrop = true;
            this.rulesCheckedListBox.AllowItemMoving = false;
            this.rulesCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rulesCheckedListBox.AutoHideScrollbar = false;
            this.rulesCheckedListBox.BackColor = System.Drawing.SystemColors.Window;
            this.rulesCheckedListBox.BasicGridItemWidth = 220;
            this.rulesCheckedListBox.BasicGridSpacing = 8;
            this.rulesCheckedListBox.BasicGroupHeaderHeight = 18;
            this.rulesCheckedListBox.BasicIconPadding = 4;
            this.rulesCheckedListBox.BasicItemHeight = 25;
            this.rulesCheckedListBox.CheckOnClick = false;
            this.rulesCheckedListBox.CustomItemDrawing = false;
            this.rulesCheckedListBox.DisplayMember = null;
            this.rulesCheckedListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rulesCheckedListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F);
            this.rulesCheckedListBox.ItemPadding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.rulesCheckedListBox.LineBackgroundAlternating = true;
            this.rulesCheckedListBox.ListBoxType = null;
            this.rulesCheckedListBox.Location = new System.Drawing.Point(12, 12);
            this.rulesCheckedListBox.Name = "rulesCheckedListBox";
            this.rulesCheckedListBox.SelectedIndex = -1;
            this.rulesCheckedListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.None;
            this.rulesCheckedListBox.ShowCheckBoxes = true;
            this.rulesCheckedListBox.ShowEmptyGroups = true;
            this.rulesCheckedListBox.Size = new System.Drawing.Size(520, 528);
            this.rulesCheckedListBox.TabIndex = 3;
            this.rulesCheckedListBox.UseDefaultTheme = true;
            this.rulesCheckedListBox.UseDifferentStyleForUnfocusedSelection = true;
            this.rulesCheckedListBox.ValueMember = null;
            this.rulesCheckedListBox.ItemChecked += new System.EventHandler(this.RulesCheckedListBox_ItemCheck);

            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(366, 546);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(452, 546);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            // 
            // enableAllButton
            // 
            this.enableAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.enableAllButton.Location = new System.Drawing.Point(12, 546);
            this.enableAllButton.Name = "enableAllButton";
            this.enableAllButton.Size = new System.Drawing.Size(90, 23);
            this.enableAllButton.TabIndex = 1;
            this.enableAllButton.Text = "Enable all";
            this.enableAllButton.Click += new System.EventHandler(this.EnableAllButton_Click);
            // 
            // disableAllButton
            // 
            this.disableAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.disableAllButton.Location = new System.Drawing.Point(108, 546);
            this.disableAllButton.Name = "disableAllButton";
            this.disableAllButton.Size = new System.Drawing.Size(90, 23);
            this.disableAllButton.TabIndex = 2;
            this.disableAllButton.Text = "Disable all";
            this.disableAllButton.Click += new System.EventHandler(this.DisableAllButton_Click);
            // 
            // ModelHealthRulesSettingsDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(544, 581);
            this.Controls.Add(this.enableAllButton);
            this.Controls.Add(this.disableAllButton);
            this.Controls.Add(this.rulesCheckedListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelHealthRulesSettingsDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Model Health Rules";
            this.ResumeLayout(false);

        }
    }
}
