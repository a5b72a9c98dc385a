using System;
using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Changes;
using ElleRen.Core.Projecting;
using ElleRen.DesignComponents;
using ElleRen.Localization;
using ElleRen.MdiChildrenForms.Common;
using ElleRen.Tools.ToolstripComponents;
using ElleRen.Gui;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core.Modeling;
using ElleRen.Localization.ModuleLocalizators.Common;


namespace ElleRen.MdiChildrenForms.ElementGrids
{
    /// <summary>
    /// This class represents a form that will allow the user to enter, edit, and delete
    /// tagged values for the currently selected UMLElement.
    /// </summary>
    public class ElementTaggedValueGridForm: EnhancedForm, ILocalizable, IThumbnailForm
    {
        /// <summary>
        /// The project we are working with
        /// </summary>
        private Project project;
        private static Image myIcon;

        /// <summary>
        /// The component container
        /// </summary>
        private System.ComponentModel.IContainer components;         

        private ElementTaggedValueGrid elementTaggedValueGrid;

        /// <summary>
        /// Initialize all the required settings for this class.
        /// </summary>
        public ElementTaggedValueGridForm(Project project)
        {
         
         InitializeComponent();
            
         this.project = project;
            // Must follow InitializeComponent, because the grid instance is only created there.
            this.elementTaggedValueGrid.Project = project;
        }
        /// <summary>
        /// Returns the localized form name for this form.
        /// </summary>
        public override string LocalizedFormName
        {
            get { return "ElementTaggedValueGridForm"; }
        }
        #region Overrides
        /// <summary>
        /// Loads the form icon from the resources.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Resources are looked up by the runtime type, so a derived form would get its own
            // icon.
            this.Icon =((Icon)( (new System.ComponentModel.ComponentResourceManager(this.GetType())).GetObject("$this.Icon")));
        }
        /// <summary>
        /// Closes the form if the feature is not available and refreshes the grid.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.TaggedValueGrid))
            {
                // Disabled first so the window takes no input while the queued close is still
                // pending.
                this.Enabled = false;
                // Close is queued on the message loop so it runs after this activation handler has
                // returned, not from inside it.
                BeginInvoke(new MethodInvoker(CloseIt));
            }
         
            // Runs on every activation, including when a close has just been queued, so the grid
            // is refreshed each time the window comes to the front.
            this.elementTaggedValueGrid.TryToUpdate();
        }

        private void CloseIt()
        {
            this.Close();
        }
        #endregion
        #region IThumbnailForm Members
        /// <summary>
        /// Retrieve thumbnail for active child collaboration form.
        /// </summary>
        /// <returns></returns>
        public Image GetThumbnail()
        {
            // Loaded on first request and cached in a static field shared by all instances.
            if (myIcon == null) myIcon = Properties.Resources.ElementGrid;
            return myIcon;
        }
        /// <summary>
        /// Indicate if child form is wider then it is high.
        /// </summary>
        /// <returns></returns>
        public bool MaintainAspectRatio()
        {
            return true;
        }

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never assigns components, so it can still be null here.
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementTaggedValueGridForm));
            this.elementTaggedValueGrid = new ElleRen.MdiChildrenForms.ElementGrids.ElementTaggedValueGrid();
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
