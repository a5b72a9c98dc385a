/*
 * Provides an application-menu page that hosts the recent-projects control, filling the page
 * inside a 10-pixel padding. The constructor hands the main form to the control, and the page
 * closes itself when the control raises ProjectOpen.
 */
using System;
using System.Windows.Forms;
using GarreTix.Common.Utils;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core;
using ElleRen.Forms;
using System.ComponentModel;

namespace ElleRen.RibbonDefinition.MenuPages
{
    public class RecentProjectsMenuPage : BaseMenuPageContent
    {
        private System.ComponentModel.IContainer components;
        private RecentProjectsControl recentProjectsControl;

        public RecentProjectsMenuPage(RibbonBar owner, MainForm mainForm)
            : base(owner)
        {
            InitializeComponent();
            // Assigned after InitializeComponent, which sets the control's MainForm to null.
            recentProjectsControl.MainForm = mainForm;
        }

        #region Events

        /// <summary>
        /// Subscribed to the control's ProjectOpen event in InitializeComponent, this handler
        /// closes the menu page once a project is opened from the list.
        /// </summary>
        private void recentProjectsControl_ProjectOpen(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.recentProjectsControl = new RecentProjectsControl();
            this.SuspendLayout();
            // 
            // recentProjectsControl
            // 
            this.recentProjectsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recentProjectsControl.Location = new System.Drawing.Point(10, 10);
            this.recentProjectsControl.MainForm = null;
            this.recentProjectsControl.Name = "recentProjectsControl";
            this.recentProjectsControl.Size = new System.Drawing.Size(723, 594);
            this.recentProjectsControl.TabIndex = 0;
            this.recentProjectsControl.ProjectOpen += new RecentProjectsControl.ProjectOpenEventHandler(this.recentProjectsControl_ProjectOpen);
            // 
            // RecentProjectsMenuPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.recentProjectsControl);
            this.Name = "RecentProjectsMenuPage";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(743, 614);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
