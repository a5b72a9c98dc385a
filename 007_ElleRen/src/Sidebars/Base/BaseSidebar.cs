using System;
using System.Collections.Generic;
using System.Linq;


namespace ElleRen.Sidebars.Base
{
	using Forms;

	using GarreTix.Controls.Base.FormLayout;
	using GarreTix.Controls.BetterToolbars.Rendering;
	using GarreTix.Controls.BetterToolbars.Toolbar;
	using ElleRen.Core.Projecting;

	using System.ComponentModel;
	using Actions;

	public partial class BaseSidebar : DockablePanel.Controls.DockablePanel.DockablePanel, GarreTix.Common.Gui.Resizing.IIndependentZoomable
	{
		private Scaler scaler;

		public virtual bool NeedsProject
		{
			get { return true; }
		}

		/// <summary>
		/// Both conditions are needed: a sidebar can be visible but not yet attached to a parent,
		/// or attached but hidden.
		/// </summary>
		public bool IsDisplayed
		{
			get { return Parent != null && Visible; }
		}

		private Project project;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project
		{
			get { return project; }
			set
			{
				Project oldProject = project;

				project = value;
				// The event is raised even when the same project is assigned again; in that case
				// OldProject equals NewProject.
				OnProjectChanged(new ProjectChangeEventArgs(oldProject, project));
			}
		}

		private MainForm mainForm;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MainForm MainForm
		{
			get { return mainForm; }
			set
			{
				mainForm = value;
				OnMainFormChanged(EventArgs.Empty);
			}
		}

		public MainFormChild ActiveMdiChild
		{
			// This throws when MainForm is not set, and it is null when the active child is not a
			// MainFormChild.
			get { return MainForm.GetActiveMdiChild() as MainFormChild; }
		}
		
		#region Events

		public event EventHandler SidebarShown;
		/// <summary>
		/// Runs every time the sidebar becomes displayed, whether through a parent change or a
		/// visibility change, so overrides must be safe to repeat.
		/// </summary>
		protected virtual void OnSidebarShown(EventArgs e)
		{
			if (SidebarShown != null)
				SidebarShown(this, e);

			// The theme is reapplied every time the sidebar is shown, which also covers toolbars
			// added after construction.
			ApplyTheme();
		}
		#endregion
		public BaseSidebar()
		{
			InitializeComponent();
		}

		protected override void OnClientSizeChanged(EventArgs e)
		{
			base.OnClientSizeChanged(e);
		}

		protected void ExecuteCommand(GarreTix.Common.Commands.Command command)
		{
			MainForm.ExecuteCommand(command);
		}
		
		protected virtual void OnProjectChanged(ProjectChangeEventArgs e)
		{
			if (NeedsProject)
			{
				// Sidebars that need a project are disabled while no project is set.
				Enabled = project != null;
			}
		}

		protected virtual void OnMainFormChanged(EventArgs e)
		{

		}

		public void UpdateLayoutByCurrentDpi()
		{

		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			if (IsDisplayed)
			{
				OnSidebarShown(EventArgs.Empty);
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if (IsDisplayed)
			{
				// The scaler is created lazily because DeviceDpi is only meaningful once the
				// control is attached to a window.
				if (scaler == null)
					scaler = new Scaler(this);

				scaler.Scale(this.DeviceDpi, false);

				OnSidebarShown(EventArgs.Empty);
			}
		}

		private void ApplyTheme()
		{
			if (!DesignMode)
			{
				new GarreTix.Controls.Base.ThemeApplicator(this).Apply();
				BackColor = GarreTix.Common.Gui.Rendering.ApplicationRenderer.BasicStyle.PanelBackgroundColor;

				IEnumerable<BetterToolbar> toolbars = GarreTix.Common.Gui.Utils.ControlUtils.GetAllControls(Controls).OfType<BetterToolbar>();
				foreach (BetterToolbar toolbar in toolbars)
				{
					// Only toolbars that use the plain base renderer are switched; subclasses of
					// that renderer are left as they are.
					if (toolbar.Renderer?.GetType() == typeof(Renderer))
						toolbar.Renderer = WorkspaceToolbarRenderer.Instance;
				}
			}
		}

#if !MONO
		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			base.OnDpiChangedAfterParent(e);

			if (scaler == null)
				scaler = new Scaler(this);

			scaler.Scale(DeviceDpi, false);
		}
#endif
	}

	public class ProjectChangeEventArgs
	{
		private Project oldProject;
		public Project OldProject
		{
			get { return oldProject; }
		}

		private Project newProject;
		public Project NewProject
		{
			get { return newProject; }
		}

		public ProjectChangeEventArgs(Project oldProject, Project newProject)
		{
			this.oldProject = oldProject;
			this.newProject = newProject;
		}
	}
}
