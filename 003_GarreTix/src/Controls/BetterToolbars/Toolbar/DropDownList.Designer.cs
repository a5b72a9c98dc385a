namespace GarreTix.Controls.BetterToolbars.Toolbar
{
    partial class DropDownList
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listBox = new GarreTix.Controls.EnhancedList.EnhancedListBox(false);
            this.SuspendLayout();
            this.listBox.AllowDrop = true;
            this.listBox.AllowItemMoving = false;
            this.listBox.AutoHideScrollbar = false;
            this.listBox.BackColor = System.Drawing.SystemColors.Window;
            this.listBox.BasicGroupHeaderHeight = 18;
            this.listBox.BasicItemHeight = 25;
            this.listBox.CheckOnClick = false;
            this.listBox.CustomItemDrawing = false;
            this.listBox.DisplayMember = null;
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listBox.GroupFont = new System.Drawing.Font("Segoe UI", 9F);
            this.listBox.ItemPadding = new System.Windows.Forms.Padding(0);
            this.listBox.LineBackgroundAlternating = true;
            this.listBox.ListBoxType = null;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Name = "listBox";
            this.listBox.ScrollY = 0;
            this.listBox.SelectedIndex = -1;
            this.listBox.SelectedValue = null;
            this.listBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
            this.listBox.ShowCheckBoxes = false;
            this.listBox.ShowEmptyGroups = true;
            this.listBox.Size = new System.Drawing.Size(800, 450);
            this.listBox.TabIndex = 0;
            this.listBox.UseDefaultTheme = true;
            this.listBox.UseDifferentStyleForUnfocusedSelection = true;
            this.listBox.ValueMember = null;
            this.listBox.ItemSelected += new System.EventHandler(this.ListBox_ItemSelected);
            this.listBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListBox_MouseUp);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.listBox);
            this.Name = "DropDownList";
            this.Text = "DropDownList";
            this.ResumeLayout(false);
        }

        #endregion

        private EnhancedList.EnhancedListBox listBox;
    }
}
