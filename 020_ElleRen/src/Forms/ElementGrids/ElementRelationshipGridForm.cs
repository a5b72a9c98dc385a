/*
 * Hosts one docked ElementRelationshipGrid for the project given to the constructor. Each time the
 * form is activated, it asks the grid to update, and it closes itself if the element grids feature
 * is unavailable. It also gives out a thumbnail image that is cached once and shared by all
 * instances.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GarreTix.Common;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Projecting;

namespace ElleRen.Forms.ElementGrids
{
	/// <summary>
	/// Summary description for ElementRelationshipGridForm.
	/// </summary>
	public class ElementRelationshipGridForm : ElleRen.Forms.MainFormChild, GarreTix.Localization.ILocalizable, IThumbnailForm
	{
		#region GracefulArrangement Code
        private static System.Drawing.Image myIcon = null;
		#endregion


		public ElementRelationshipGridForm( MainForm mainForm, Project project)
			: base( mainForm )
		{
			// This must run before the grid's Project is set, because it is what creates
			// elementRelationshipGrid.
			this.InitializeComponent();

			this.elementRelationshipGrid.Project = project;
		}


		#region GracefulArrangement Code

		#region Localization
		public override string LocalizedFormName
		{
			get
			{
				return "ElementRelationshipGridForm";
			}
		}
		#endregion

		#region Form events
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad (e);

			// The icon is looked up by the runtime type, so a subclass would read its own
			// resource.
			this.Icon = (System.Drawing.Icon)new System.ComponentModel.ComponentResourceManager(this.GetType()).GetObject("$this.Icon");
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated (e);

            if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.ProjectElementGrids))
            {
                this.Enabled = false;
                // The close is queued to run after OnActivated returns, so TryToUpdate below still
                // runs once before the form closes.
                this.BeginInvoke(new MethodInvoker(this.CloseIt));
            }

			this.elementRelationshipGrid.TryToUpdate();
		}

		private void CloseIt()
		{
			this.Close();
		}
		#endregion

        #region IThumbnailForm Members

        public System.Drawing.Image GetThumbnail()
        {
            // This is a lazy static cache: the first call loads the resource, and later calls from
            // any instance reuse it.
            if ( myIcon == null ) {
                myIcon = Properties.Resources.ElementGrid;
            }
            return myIcon;
        }
        public bool MaintainAspectRatio()
        {
            return true;
        }
        #endregion

		#endregion


        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementRelationshipGridForm));
			this.elementRelationshipGrid = new ElleRen.Forms.ElementGrids.ElementRelationshipGrid();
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
        #region AStudyInSchema Generated Code
        private System.ComponentModel.IContainer components;
        private ElleRen.Forms.ElementGrids.ElementRelationshipGrid elementRelationshipGrid;
        #endregion
    }
}
