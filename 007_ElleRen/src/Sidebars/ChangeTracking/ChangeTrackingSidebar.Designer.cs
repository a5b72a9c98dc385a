using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.ChangeTracking;
using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

using GarreTix.Common.Gui.Resizing;
using GarreTix.Controls.Base.FormLayout;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Rendering;
using GarreTix.Controls.BetterToolbars.Toolbar;

namespace ElleRen.Sidebars.ChangeTracking
{
	using Base;

	partial class ChangeTrackingSidebar
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.changesControl = new ElleRen.Forms.ChangeTracking.ChangesControl();
			this.SuspendLayout();
			// 
			// changesControl
			// 
			this.changesControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.changesControl.Location = new System.Drawing.Point(0, 25);
			this.changesControl.ChangeElement = null;
			this.changesControl.Name = "changesControl";
			this.changesControl.Size = new System.Drawing.Size(339, 68);
			this.changesControl.TabIndex = 2;
			// 
			// ChangeTrackingSidebar
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.changesControl);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "ChangeTrackingSidebar";
			this.Size = new System.Drawing.Size(339, 93);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private ElleRen.Forms.ChangeTracking.ChangesControl changesControl;
	}
}
