namespace ElleRen.Sidebars.FieldPatterns
{
    using System.Windows.Forms;

    partial class FieldPatternSidebar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private GarreTix.Controls.BetterToolbars.Toolbar.BetterToolbar mainToolbar;
		private GarreTix.Controls.BetterToolbars.Model.Item applyButton;
		private GarreTix.Controls.BetterToolbars.Model.SeparatorItem separator1;
		private GarreTix.Controls.BetterToolbars.Model.Item createNewPatternButton;
		private GarreTix.Controls.BetterToolbars.Model.Item deletePatternButton;
		private GarreTix.Controls.EnhancedList.EnhancedListBox patternListBox;
        private ToolTip toolTip;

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
            components = new System.ComponentModel.Container();
            toolTip = new ToolTip(components);
            patternListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.SuspendLayout();
            // 
            // toolTip
            // 
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 3000;
            toolTip.IsBalloon = true;
            toolTip.ReshowDelay = 500;
            toolTip.ToolTipIcon = ToolTipIcon.Info;
            // 
            // patternListBox
            // 
            this.patternListBox.BackColor = System.Drawing.Color.White;
            this.patternListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.patternListBox.CheckOnClick = false;
            this.patternListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patternListBox.BasicItemHeight = 40;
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
            this.Name = "FieldPatternSidebar";
            this.Size = new System.Drawing.Size(343, 75);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
