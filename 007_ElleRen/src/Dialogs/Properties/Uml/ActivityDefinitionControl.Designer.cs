using ElleRen.Dialogs;
namespace ElleRen.Dialogs.Properties.Uml
{
    partial class ActivityDefinitionControl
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
            this.activityParameterNodesControl = new ActivityParameterNodesControl();
            this.SuspendLayout();
            // 
            // activityParameterNodesControl
            // 
            this.activityParameterNodesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activityParameterNodesControl.Location = new System.Drawing.Point(0, 0);
            this.activityParameterNodesControl.Name = "activityParameterNodesControl";
            this.activityParameterNodesControl.Size = new System.Drawing.Size(478, 329);
            this.activityParameterNodesControl.TabIndex = 4;
            this.activityParameterNodesControl.Load += new System.EventHandler(this.activityParameterNodesControl_Load);
            // 
            // ActivityDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.activityParameterNodesControl);
            this.Name = "ActivityDefinitionControl";
            this.Size = new System.Drawing.Size(478, 329);
            this.ResumeLayout(false);

        }
        #endregion

        private ActivityParameterNodesControl activityParameterNodesControl;



    }
}
