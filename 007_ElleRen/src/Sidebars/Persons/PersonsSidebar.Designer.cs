using GarreTix.Controls.EnhancedList;

namespace ElleRen.Sidebars.Persons
{
    partial class PersonsSidebar
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.personListBox = new GarreTix.Controls.EnhancedList.EnhancedListBox();
            this.SuspendLayout();
            // 
            // personListBox
            // 
            this.personListBox.BackColor = System.Drawing.Color.White;
            this.personListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.personListBox.CheckOnClick = false;
            this.personListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.personListBox.BasicItemHeight = 40;
            this.personListBox.Location = new System.Drawing.Point(0, 25);
            this.personListBox.Name = "personListBox";
            this.personListBox.SelectedIndex = 0;
            this.personListBox.ShowCheckBoxes = true;
            this.personListBox.Size = new System.Drawing.Size(418, 67);
            this.personListBox.TabIndex = 0;
            this.personListBox.ItemChecked += new System.EventHandler(this.personListBox_ItemChecked);
            this.personListBox.DoubleClick += new System.EventHandler(this.personListBox_DoubleClick);
            // 
            // CooperationSidebar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.personListBox);
            this.Name = "CooperationSidebar";
            this.Size = new System.Drawing.Size(418, 92);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private EnhancedListBox personListBox;
    }
}
