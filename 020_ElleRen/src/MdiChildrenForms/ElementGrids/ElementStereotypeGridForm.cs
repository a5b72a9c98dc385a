/*
 * Hosts an element stereotype grid, docked to fill the form, and passes it the project given to
 * the constructor, which the form also keeps in a field. Each activation checks that the model
 * elements grid feature is available. When it is not, the form is disabled and its close is
 * queued, then the grid is asked to refresh. A thumbnail image is cached statically for all
 * instances.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using ElleRen.Core.Projecting;
using ElleRen.Localization;
using ElleRen.Gui;
using ElleRen.Controls.TabSwitch;
using ElleRen.Properties;
using ElleRen.Core;

namespace ElleRen.MdiChildrenForms.ElementGrids
{
	/// <summary>
	/// Summary description for ElementStereotypeGridForm.
	/// </summary>
	public class ElementStereotypeGridForm : EnhancedForm, ILocalizable, IThumbnailForm
	{
		private Project project;
		private static Image myIcon;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private ElementStereotypeGrid elementStereotypeGrid;
		public ElementStereotypeGridForm(Project project)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.project = project;
			// The grid only exists after InitializeComponent, so this assignment has to follow
			// that call.
			elementStereotypeGrid.Project = project;
		}
		
		#region ILocalizable Members
		
		public override string LocalizedFormName
		{
			get { return "ElementStereotypeGridForm"; }
		}

		
		#endregion
		#region Form Operation
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Reads "$this.Icon" through the runtime type's resource manager, replacing the icon
			// set by InitializeComponent.
			Icon = ((System.Drawing.Icon)(new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon")));

		}
		protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.ManageModelElementsGrid))
            {
                Enabled = false;
                // BeginInvoke defers Close until the activation call has finished. The form is
                // disabled meanwhile so it takes no input.
                BeginInvoke(new MethodInvoker(CloseIt));
            }
            elementStereotypeGrid.TryToUpdate();
        }
        private void CloseIt()
        {
            Close();
        }
		#endregion
		#region IThumbnailForm Members

		public Image GetThumbnail()
		{
			if(myIcon == null)
			{
				// Loaded once and kept in the static field, so later calls and other instances
				// return the same Image object.
				myIcon = Resources.ElementGrid;
			}
			return myIcon;
		}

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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementStereotypeGridForm));
            this.elementStereotypeGrid = new ElleRen.MdiChildrenForms.ElementGrids.ElementStereotypeGrid();
            this.SuspendLayout();
            // 
            // elementStereotypeGrid
            // 
            this.elementStereotypeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementStereotypeGrid.Location = new System.Drawing.Point(0, 0);
            this.elementStereotypeGrid.Name = "elementStereotypeGrid";
            this.elementStereotypeGrid.Size = new System.Drawing.Size(511, 387);
            this.elementStereotypeGrid.TabIndex = 0;
            // 
            // ElementStereotypeGridForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(511, 387);
            this.Controls.Add(this.elementStereotypeGrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ElementStereotypeGridForm";
            this.Text = "ElementStereotypeGridForm";
            this.ResumeLayout(false);

        }
		#endregion
	}
}
