using System;
using System.Drawing;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel
{
    public partial class DockingSideHeader
    {
        #region Page code
        
		private System.ComponentModel.IContainer components;
		private Timer tooltipTimer;
        private ToolTip toolTip;
        
        #endregion                                                              
        
        //DO NOT EDIT ANYTHING BELOW
        
        #region Page specific overrides
        
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tooltipTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tooltipTimer
            // 
            this.tooltipTimer.Interval = 2500;
            this.tooltipTimer.Tick += new System.EventHandler(this.tooltipTimer_Tick);
            // 
            // DockingSideHeader
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.Name = "DockingSideHeader";
            this.Size = new System.Drawing.Size(291, 39);
            this.ResumeLayout(false);

        }
		#endregion
    }
}
