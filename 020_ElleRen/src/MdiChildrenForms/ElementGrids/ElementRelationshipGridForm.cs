/*
 * Hosts an element relationship grid, docked to fill the form, and hands it the project given to
 * the constructor. On each activation the form checks whether the model elements grid feature is
 * available. If it is not, the form disables itself and queues its own close, then asks the grid
 * to refresh. The form also supplies a thumbnail image.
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
	/// Summary description for ElementRelationshipGridForm.
	/// </summary>
	public class ElementRelationshipGridForm : EnhancedForm, ILocalizable, IThumbnailForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ElementRelationshipGrid elementRelationshipGrid;

		/// <summary>
		/// Thumbnail image shared by every instance of this form class, loaded the first time
		/// GetThumbnail is called.
		/// </summary>
		private static Image myIcon;
		public ElementRelationshipGridForm(Project project)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// InitializeComponent must run first, because it creates the grid that receives the
			// project here.
			elementRelationshipGrid.Project = project;
		}

		#region ILocalizable Members

		public override string LocalizedFormName
		{
			get { return "ElementRelationshipGridForm"; }
		}


		#endregion
		#region Form Operation
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());

            // The icon is read again through the runtime type, so a derived form uses its own
            // "$this.Icon" resource rather than this class's.
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

		}
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.ManageModelElementsGrid))
            {
                Enabled = false;
                // Close is posted with BeginInvoke so it runs after the activation handling
                // returns. Enabled is cleared first so the form takes no input until then.
                BeginInvoke(new MethodInvoker(CloseIt));
            }

            elementRelationshipGrid.TryToUpdate();
                    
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementRelationshipGridForm));
            this.elementRelationshipGrid = new ElleRen.MdiChildrenForms.ElementGrids.ElementRelationshipGrid();
            this.SuspendLayout();
            // 
            // elementRelationshipGrid
            // 
            this.elementRelationshipGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementRelationshipGrid.Location = new System.Drawing.Point(0, 0);
            this.elementRelationshipGrid.Name = "elementRelationshipGrid";
            this.elementRelationshipGrid.Size = new System.Drawing.Size(580, 450);
            this.elementRelationshipGrid.TabIndex = 0;
            // 
            // ElementRelationshipGridForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(580, 450);
            this.Controls.Add(this.elementRelationshipGrid);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ElementRelationshipGridForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ElementRelationshipGridForm";
            this.ResumeLayout(false);

        }
		#endregion
	}
}
