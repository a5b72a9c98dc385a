/*
 * A child window of the main form that shows an element tagged-value grid for one project, filling
 * the whole client area. The constructor builds the controls and then hands the project to the
 * grid. Each time the window is activated, it checks whether the ElementGrid feature is available.
 * If it is not, the window disables itself and schedules its own closing. In either case it then
 * asks the grid to try to update. The thumbnail image is loaded once and shared by all instances.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.Diagrams;
using ElleRen.Controls.TabSwitch;
using GarreTix.Localization;
using System.ComponentModel;

namespace ElleRen.Forms.ElementGrids
{
    /// <summary>
    /// Displays taggedValue grid
    /// </summary>
    public class ElementTaggedValueGridForm : MainFormChild, ILocalizable, IThumbnailForm
    {
        /// <summary>
        /// The project
        /// </summary>
        private Project project;

        /// <summary>
        /// Shared by every instance; filled on the first GetThumbnail call and reused afterwards.
        /// </summary>
        private static Image myIcon;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ElementTaggedValueGrid elementTaggedValueGrid;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementTaggedValueGridForm" /> class.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        /// <param name="project">The project.</param>
        public ElementTaggedValueGridForm(MainForm mainForm, Project project)
            : base(mainForm)
        {
            // Must come first, because it creates elementTaggedValueGrid; setting Project before
            // this would hit a null field.
            InitializeComponent();

            this.project = project;
            elementTaggedValueGrid.Project = project;
        }

        /// <summary>
        /// Gets the name of the localized form.
        /// </summary>
        /// <value>The name of the localized form.</value>
        public override string LocalizedFormName
        {
            get
            {
                return "ElementTaggedValueGridForm";
            }
        }

        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);

            // Looks up the icon by the runtime type's resources, so a subclass would get its own
            // "$this.Icon" entry.
            this.Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon")));
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.ElementGrid))
            {
                // Disabling blocks input during the gap before the queued close runs.
                this.Enabled = false;
                // BeginInvoke defers Close until after this Activated handler has returned.
                this.BeginInvoke(new MethodInvoker(CloseIt));
            }

            // Runs on every activation, including one that has just scheduled a close.
            elementTaggedValueGrid.TryToUpdate();

        }
        private void CloseIt()
        {
            this.Close();
        }
        public Image GetThumbnail()
        {
            if (myIcon == null)
            {
                myIcon = ElleRen.Properties.Resources.ElementGrid;
            }
            return myIcon;

        }

        public bool MaintainAspectRatio()
        {
            return true;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call and only if the
            // container exists.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementTaggedValueGridForm));
            this.elementTaggedValueGrid = new ElementTaggedValueGrid();
            this.SuspendLayout();
            // 
            // elementTaggedValueGrid
            // 
            this.elementTaggedValueGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementTaggedValueGrid.Location = new System.Drawing.Point(0, 0);
            this.elementTaggedValueGrid.Name = "elementTaggedValueGrid";
            this.elementTaggedValueGrid.Size = new System.Drawing.Size(511, 387);
            this.elementTaggedValueGrid.TabIndex = 0;
            // 
            // ElementTaggedValueGridForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(511, 387);
            this.Controls.Add(this.elementTaggedValueGrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ElementTaggedValueGridForm";
            this.Text = "ElementTaggedValueGridForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
