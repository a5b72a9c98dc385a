namespace ElleRen.Dialogs.Properties
{
    partial class StereotypesControl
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
            addCustomButton = new System.Windows.Forms.Button();
            moveDownButton = new System.Windows.Forms.Button();
            moveUpButton = new System.Windows.Forms.Button();
            stereotypesListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            SuspendLayout();
            // 
            // addCustomButton
            // 
            addCustomButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            addCustomButton.Location = new System.Drawing.Point(447, -1);
            addCustomButton.Name = "addCustomButton";
            addCustomButton.Size = new System.Drawing.Size(35, 23);
            addCustomButton.TabIndex = 4;
            addCustomButton.UseVisualStyleBackColor = true;
            addCustomButton.Click += AddCustomButton_Click;
            // 
            // moveDownButton
            // 
            moveDownButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            moveDownButton.Location = new System.Drawing.Point(447, 314);
            moveDownButton.Name = "moveDownButton";
            moveDownButton.Size = new System.Drawing.Size(35, 23);
            moveDownButton.TabIndex = 8;
            moveDownButton.UseVisualStyleBackColor = true;
            moveDownButton.Click += MoveDownButton_Click;
            // 
            // moveUpButton
            // 
            moveUpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            moveUpButton.Location = new System.Drawing.Point(447, 285);
            moveUpButton.Name = "moveUpButton";
            moveUpButton.Size = new System.Drawing.Size(35, 23);
            moveUpButton.TabIndex = 9;
            moveUpButton.UseVisualStyleBackColor = true;
            moveUpButton.Click += MoveUpButton_Click;
            // 
            // stereotypesListBox
            // 
            stereotypesListBox.AllowDrop = true;
            stereotypesListBox.AllowItemMoving = false;
            stereotypesListBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            stereotypesListBox.AutoHideScrollbar = false;
            stereotypesListBox.BackColor = System.Drawing.SystemColors.Window;
            stereotypesListBox.BasicGroupHeaderHeight = 18;
            stereotypesListBox.BasicItemHeight = 25;
            stereotypesListBox.CheckOnClick = true;
            stereotypesListBox.CustomItemDrawing = false;
            stereotypesListBox.DisplayMember = null;
            stereotypesListBox.ForeColor = System.Drawing.SystemColors.WindowText;
            stereotypesListBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F);
            stereotypesListBox.ItemPadding = new System.Windows.Forms.Padding(0);
            stereotypesListBox.LineBackgroundAlternating = true;
            stereotypesListBox.ListBoxType = null;
            stereotypesListBox.Location = new System.Drawing.Point(0, 0);
            stereotypesListBox.Name = "stereotypesListBox";
            stereotypesListBox.ScrollY = 0;
            stereotypesListBox.SelectedIndex = -1;
            stereotypesListBox.SelectedValue = null;
            stereotypesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.One;
            stereotypesListBox.ShowCheckBoxes = true;
            stereotypesListBox.ShowEmptyGroups = true;
            stereotypesListBox.Size = new System.Drawing.Size(441, 336);
            stereotypesListBox.TabIndex = 11;
            stereotypesListBox.UseDefaultTheme = true;
            stereotypesListBox.UseDifferentStyleForUnfocusedSelection = true;
            stereotypesListBox.ValueMember = null;
            stereotypesListBox.ItemChecked += StereotypesListBox_ItemChecked;
            // 
            // StereotypesControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(moveUpButton);
            Controls.Add(moveDownButton);
            Controls.Add(addCustomButton);
            Controls.Add(stereotypesListBox);
            Name = "StereotypesControl";
            Padding = new System.Windows.Forms.Padding(4);
            Size = new System.Drawing.Size(481, 336);
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Button addCustomButton;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button moveUpButton;
        private GarreTix.Controls.EnhancedList.EnhancedListBox stereotypesListBox;

    }
}
