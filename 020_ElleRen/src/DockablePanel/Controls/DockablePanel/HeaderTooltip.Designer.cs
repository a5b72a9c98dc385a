using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DockablePanel.Controls.DockablePanel
{
    partial class HeaderTooltip
    {
        #region Page code
        
        private IContainer components;
        private Timer animationTimer;
        
        #endregion                                                              
        
        //DO NOT EDIT ANYTHING BELOW
        
        #region Page specific overrides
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
            this.animationTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // animationTimer
            // 
            this.animationTimer.Interval = 30;
            this.animationTimer.Tick += new System.EventHandler(this.animationTimer_Tick);
            // 
            // HeaderTooltip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(283, 62);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HeaderTooltip";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
