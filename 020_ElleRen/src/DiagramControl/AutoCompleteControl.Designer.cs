namespace ElleRen.DiagramControl
{
    partial class AutoCompleteControl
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
            this.listBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.SuspendLayout();
            // 
            // listBox
            // 
            this.listBox.BackColor = System.Drawing.Color.White;
            this.listBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBox.CheckOnClick = false;
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.ItemHeight = 20;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Name = "listBox";
            this.listBox.SelectedIndex = -1;
            this.listBox.ShowCheckBoxes = false;
            this.listBox.Size = new System.Drawing.Size(281, 240);
            this.listBox.TabIndex = 0;
            this.listBox.Click += new System.EventHandler(this.listBox_Click);
            // 
            // TypeAutoCompleteControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.listBox);
            this.Name = "TypeAutoCompleteControl";
            this.Size = new System.Drawing.Size(281, 240);
            this.ResumeLayout(false);
        }

        private GarreTix.Controls.EnhancedList.EnhancedListBox listBox;

        #endregion
    }
}
