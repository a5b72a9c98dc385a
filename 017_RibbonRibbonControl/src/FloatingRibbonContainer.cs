using System;
using System.Windows.Forms;
using System.Drawing;
using Ribbon.Utils;

namespace Ribbon.RibbonControl
{
    /// <summary>
    /// Container for the RibbonBarBody
    /// </summary>
    public class FloatingRibbonContainer : UserControl
    {
        /// <summary>
        /// Gets the RibbonBar to which this container is associated
        /// </summary>
        public RibbonBar RibbonBar 
        {
            get
            {
                return ribbonBar;
            }
        }

        private RibbonBar ribbonBar;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ribbonBar">Container's RibbonBar</param>
        public FloatingRibbonContainer(RibbonBar ribbonBar)
        {
            // Must run first because it creates ribbonBarBody, which the lines below assign to.
            InitializeComponent();

            this.ribbonBar = ribbonBar;
            // Keeps the panel's contents in step with whichever tab the bar switches to.
            this.ribbonBar.TabSwitched += new RibbonBar.TabSwitchedEventHandler(ribbonBar_TabSwitched);

            // Height below leaves out the tab header row, so the panel covers only the body area.
            ribbonBarBody.Tab = ribbonBar.ActiveTab;

            // Set the correct size
            this.Size = new Size(ribbonBar.Body.Width, ribbonBar.FullHeight - ribbonBar.TabHeaderSize);
        }

        private void ribbonBar_TabSwitched(object sender, EventArgs e)
        {
            // Update the contents
            ribbonBarBody.Tab = ribbonBar.ActiveTab;
            // Tab is reassigned before the layout pass so the pass measures the newly active tab.
            ribbonBarBody.UpdateLayout();
        }
        
        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it may be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        
        
        #endregion Dispose

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ribbonBarBody = new RibbonBarBody();
            this.SuspendLayout();
            // 
            // ribbonBarBody
            // 
            this.ribbonBarBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonBarBody.Location = new System.Drawing.Point(0, 0);
            this.ribbonBarBody.Name = "ribbonBarBody";
            this.ribbonBarBody.Size = new System.Drawing.Size(150, 150);
            this.ribbonBarBody.Tab = null;
            this.ribbonBarBody.TabIndex = 0;
            // 
            // FloatingRibbonContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ribbonBarBody);
            this.Name = "FloatingRibbonContainer";
            this.ResumeLayout(false);

        }
        
        private System.ComponentModel.IContainer components;
        private RibbonBarBody ribbonBarBody;

        #endregion
    }
}
