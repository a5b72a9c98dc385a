using GarreTix.Common.Gui.Utils;
using GarreTix.Controls;
using GarreTix.Localization;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using ElleRen.Utils;
using System;
using System.Drawing;

namespace ElleRen.Forms.ElementGrids
{
	public class ElementRelationshipGridForm : MainFormChild, ILocalizable, IThumbnailForm
	{
		private static System.Drawing.Image myIcon;

		private ElementRelationshipGrid elementRelationshipGrid;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ElementRelationshipGridForm(MainForm mainForm, Project project)
			: base(mainForm)
		{
			InitializeComponent();
			// Setting the project subscribes the grid to command events and fills it at once.
			elementRelationshipGrid.Project = project;
		}

		public override string LocalizedFormName
		{
			get { return "ElementRelationshipGridForm"; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Reloads the icon from the form's resources when the form loads.
			this.Icon = (Icon)(new System.ComponentModel.ComponentResourceManager(GetType()).GetObject("$this.Icon"));
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			//If this isn't available, disable this form.
			if (!ApplicationInfo.IsAvailableFeature(ApplicationFeature.TableEditor))
			{
				// The form is disabled at once, and closing is posted with BeginInvoke so it runs
				// after the activation handling finishes.
				this.Enabled = false;
				this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.CloseIt));
			}

			//Try to update the form if it needs it.
			elementRelationshipGrid.TryToUpdate();


		}

		private void CloseIt()
		{
			this.Close();
		}

		/// <summary>
		/// Returns the thumbnail that represents this view.
		/// </summary>
		/// <returns>The thumbnail.</returns>
		public Image GetThumbnail()
		{
			// The thumbnail is built once and shared by all instances through the static field.
			if (myIcon == null)
				myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.GridEditor).GetLargeIcon((System.Windows.Forms.Control)this);

			return myIcon;
		}

		/// <summary>
		/// Indicates whether to maintain the aspect ratio when resizing.
		/// </summary>
		/// <returns>True if the aspect ratio should stay the same, false if it can change.</returns>
		public bool MaintainAspectRatio()
		{
			return true;
		}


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
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ElementRelationshipGridForm";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
