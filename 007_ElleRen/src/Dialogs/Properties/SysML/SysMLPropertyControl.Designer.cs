using GarreTix.Localization;

namespace ElleRen.Dialogs.Properties.SysML {
    partial class SysMLPropertyControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.propertyDefinitionControl = new ElleRen.Dialogs.Properties.Uml.PropertyDefinitionControl();
            this.SuspendLayout();
            // 
            // propertyDefinitionControl
            // 
            this.propertyDefinitionControl.AutoScroll = true;
            this.propertyDefinitionControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertyDefinitionControl.Location = new System.Drawing.Point(0, 0);
            this.propertyDefinitionControl.Name = "propertyDefinitionControl";
            this.propertyDefinitionControl.Size = new System.Drawing.Size(400, 344);
            this.propertyDefinitionControl.TabIndex = 0;
            // 
            // SysMLPropertyControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.propertyDefinitionControl);
            this.Name = "SysMLPropertyControl";
            this.Size = new System.Drawing.Size(400, 363);
            this.ResumeLayout(false);

        }

        #endregion

        private Uml.PropertyDefinitionControl propertyDefinitionControl;

    }
}
