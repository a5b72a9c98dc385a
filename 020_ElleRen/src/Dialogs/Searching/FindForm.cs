/*
 * Hosts a search options control in a sizable tool window whose toolbar switches between find and
 * replace mode. Building the form, setting Project, CurrentFolder or CurrentDiagram, and each
 * activation hand the main form, the project and the main form's current context to the options
 * control. IsReplaceMode keeps the two toolbar buttons and the control's replace permission in
 * step. Closing the window cancels highlighting in the main form.
 */
using System;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Core.Projecting;
using GarreTix.Controls;

namespace ElleRen.Dialogs.Searching
{
	public class FindForm : GarreTix.Controls.Base.EnhancedForm, ILocalizable
	{
        private ElleRen.Core.Projecting.Project project;
        public ElleRen.Core.Projecting.Project Project
        {
            get { return project; }
            set
            {
                project = value;
                UpdateSearcher();
            }
        }

        private ElleRen.Core.Projecting.Diagram currentDiagram;
        public ElleRen.Core.Projecting.Diagram CurrentDiagram
        {
            get { return currentDiagram; }
            set
            {
                currentDiagram = value;
                UpdateSearcher();
            }
        }
        private ElleRen.Core.Projecting.Folder currentFolder;
        public ElleRen.Core.Projecting.Folder CurrentFolder
        {
            get { return currentFolder; }
            set
            {
                currentFolder = value;
                UpdateSearcher();
            }
        }

        private MainForm mainForm;
        public MainForm MainForm
        {
            get { return mainForm; }
            set
            {
                mainForm = value;
            }
        }

        private bool isReplaceMode;
        public bool IsReplaceMode
        {
            get { return isReplaceMode; }
            set
            {
                isReplaceMode = value;
                // Exactly one of the two buttons ends up checked, and replacing is allowed in the
                // options control only in replace mode.
                findToolStripButton.Checked = isReplaceMode == false;
                replaceToolStripButton.Checked = isReplaceMode;
                searchOptionsControl1.AllowReplace = isReplaceMode;
            }
        }

        private System.ComponentModel.IContainer components;
        private ElleRen.Forms.Find.SearchOptionsControl searchOptionsControl1;
        private ToolStrip toolStrip1;
        private ToolStripButton findToolStripButton;
        private ToolStripButton replaceToolStripButton;

        /// <summary>
        /// Fields are assigned directly rather than through the setters, so the options control is
        /// filled once, by the UpdateSearcher call below.
        /// </summary>
        public FindForm(MainForm mainForm, Project project, Folder currentFolder, Diagram currentDiagram, bool replaceMode)
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
            this.mainForm = mainForm;
			this.project = project;
			this.currentDiagram = currentDiagram;
		    this.currentFolder = currentFolder;

            // This must follow InitializeComponent, because the setter writes to the toolbar
            // buttons and the options control.
            IsReplaceMode = replaceMode;
            UpdateSearcher();

		    toolStrip1.Renderer = ApplicationDefaults.DefaultToolStripRenderer;
		}

        /// <summary>
        /// The main form is always passed on, even when null; the project and context are passed
        /// only when there is a main form. The diagram and folder come from the main form's
        /// application processor, not from the stored fields.
        /// </summary>
        private void UpdateSearcher()
        {
            searchOptionsControl1.MainForm = mainForm;
            if (mainForm != null)
            {
                searchOptionsControl1.Project = project;
                searchOptionsControl1.CurrentDiagram = mainForm.ApplicationProcessor.ContextDiagram;
                searchOptionsControl1.CurrentFolder = mainForm.ApplicationProcessor.ContextFolder;
            }
        }


	    private void findButton_Click(object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Refreshing here picks up any diagram or folder that became current in the main form
        /// while this window was inactive.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            UpdateSearcher();
        }

		#region ILocalizable Members

	    public override string LocalizedFormName
		{
			get { return "FindForm"; }
		}

		#endregion

        private void findToolStripButton_Click(object sender, EventArgs e)
        {
            IsReplaceMode = false;
        }

        private void replaceToolStripButton_Click(object sender, EventArgs e)
        {
            IsReplaceMode = true;
        }

        /// <summary>
        /// Expects a non-null main form when the window closes, since no null check is made here,
        /// unlike in UpdateSearcher.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            mainForm.CancelHighlighting();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip();
            this.findToolStripButton = new ToolStripButton();
            this.replaceToolStripButton = new ToolStripButton();
            this.searchOptionsControl1 = new ElleRen.Forms.Find.SearchOptionsControl();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.findToolStripButton,
            this.replaceToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(513, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // findToolStripButton
            // 
            this.findToolStripButton.Checked = true;
            this.findToolStripButton.CheckState = CheckState.Checked;
            this.findToolStripButton.Image = ElleRen.Properties.Resources.Search;
            this.findToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findToolStripButton.Name = "findToolStripButton";
            this.findToolStripButton.Size = new System.Drawing.Size(95, 22);
            this.findToolStripButton.Text = "##FindMode";
            this.findToolStripButton.Click += new EventHandler(this.findToolStripButton_Click);
            // 
            // replaceToolStripButton
            // 
            this.replaceToolStripButton.Image = ElleRen.Properties.Resources.Replace16;
            this.replaceToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.replaceToolStripButton.Name = "replaceToolStripButton";
            this.replaceToolStripButton.Size = new System.Drawing.Size(113, 22);
            this.replaceToolStripButton.Text = "##ReplaceMode";
            this.replaceToolStripButton.Click += new EventHandler(this.replaceToolStripButton_Click);
            // 
            // searchOptionsControl1
            // 
            this.searchOptionsControl1.AllowOpenResultWindow = true;
            this.searchOptionsControl1.AllowReplace = false;
            this.searchOptionsControl1.AutoScroll = true;
            this.searchOptionsControl1.Dock = DockStyle.Fill;
            this.searchOptionsControl1.Location = new System.Drawing.Point(0, 25);
            this.searchOptionsControl1.Name = "searchOptionsControl1";
            this.searchOptionsControl1.Size = new System.Drawing.Size(513, 332);
            this.searchOptionsControl1.TabIndex = 0;
            // 
            // FindForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(513, 357);
            this.Controls.Add(this.searchOptionsControl1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(250, 150);
            this.Name = "FindForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "Find";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
