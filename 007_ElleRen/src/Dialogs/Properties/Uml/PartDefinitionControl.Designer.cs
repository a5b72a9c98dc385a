namespace ElleRen.Dialogs.Properties.Uml
{
    partial class PartDefinitionControl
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
            this.propertyDefinitionControl = new ElleRen.Dialogs.Properties.Uml.PropertyDefinitionControl();
            this.SuspendLayout();
            // 
            // propertyDefinitionControl
            // 
            this.propertyDefinitionControl.AutoScroll = true;
            this.propertyDefinitionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyDefinitionControl.Location = new System.Drawing.Point(0, 0);
            this.propertyDefinitionControl.Name = "propertyDefinitionControl";
            this.propertyDefinitionControl.Size = new System.Drawing.Size(435, 386);
            this.propertyDefinitionControl.TabIndex = 0;
            // 
            // PartDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.propertyDefinitionControl);
            this.Name = "PartDefinitionControl";
            this.Size = new System.Drawing.Size(435, 386);
            this.ResumeLayout(false);

        }

        #endregion

        private PropertyDefinitionControl propertyDefinitionControl;
    }
}
