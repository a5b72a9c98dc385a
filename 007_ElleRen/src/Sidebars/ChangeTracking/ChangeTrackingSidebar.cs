/*
 * Shows the tracked changes of one model element and lets the user switch change tracking for the
 * whole project on and off, or accept or reject the element's changes. The element reaches the
 * embedded changes control through UpdateContent, either at once when it is set while the sidebar
 * is displayed or later when the sidebar is shown. All three buttons act through commands passed
 * to BaseSidebar.ExecuteCommand, so MainForm must be set before they are clicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.ChangeTracking;
using ElleRen.Core.Projecting;
using ElleRen.Forms;
using ElleRen.Resources.Properties;
using ElleRen.Svg;

using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Rendering;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Localization;

namespace ElleRen.Sidebars.ChangeTracking
{
	using Resources = ElleRen.Resources.Properties.Resources;
	using Base;

	public partial class ChangeTrackingSidebar : BaseSidebar, ILocalizable
	{
		private BetterToolbar mainToolbar;
		private Item trackChangesButton;
		private Item acceptButton;
		private Item rejectButton;

		private IModelElement modelElement;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IModelElement ModelElement
		{
			get
			{
				return modelElement;
			}
			set
			{
				modelElement = value;

				// While the sidebar is hidden or detached, the element is only stored;
				// OnSidebarShown pushes it into the control later.
				if (IsDisplayed)
				{
					UpdateContent();
				}
			}
		}

		public ChangeTrackingSidebar()
		{
			InitializeComponent();

			ApplyLocalization();

			// The toolbar is created after the designer controls and docked at the top, above the
			// filling changes control.
			InitializeToolbar();
		}

		private void InitializeToolbar()
		{
			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = Localizer.Instance.GetControlLocalizer(this);
			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = DockStyle.Top;
			Controls.Add(mainToolbar);

			// The checked state of this button mirrors Project.TrackedChanges and is kept in sync
			// by the click handler and UpdateByCommand.
			trackChangesButton = mainToolbar.AddButton("TrackChanges", SvgIcon.FromBytes(Resources.ChangeTracking1), TrackChangesButton_Click, false);

			mainToolbar.AddSeparator();

			acceptButton = mainToolbar.AddButton("Accept", SvgIcon.FromBytes(Resources.Accept1), AcceptButton_Click, true);
			rejectButton = mainToolbar.AddButton("Reject", SvgIcon.FromBytes(Resources.Reject1), RejectButton_Click, true);
		}

		private void InvalidateDiagramControl()
		{
			// ActiveMdiChild dereferences MainForm, so it is only read once a main form is set;
			// the diagram is redrawn only when the active child is an EditorForm.
			if (MainForm != null)
			{
				EditorForm editorForm = ActiveMdiChild as EditorForm;
				if (editorForm != null)
				{
					editorForm.InvalidateDiagram();
				}
			}
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			// Returns null without localizing anything when no localizer instance exists.
			if (Localizer.Instance == null)
				return null;

			var localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);

			// The nested changes control is localized here too, since it is not covered by this
			// control's own localizer.
			changesControl.ApplyLocalization();

			return localizer;
		}

		#region ILocalizable Members

		public string LocalizedFormName
		{
			get { return nameof(ChangeTrackingSidebar); }
		}
		#endregion

		#region Project Events

		private void Project_CommandRedone(object sender, GarreTix.Common.Commands.CommandEventArgs e)
		{
			UpdateByCommand(e.Command);
		}

		/// <summary>
		/// Only the project's TrackedChanges flag is read, not the command itself, so any executed,
		/// undone or redone command brings the button back in line with the project.
		/// </summary>
		private void UpdateByCommand(GarreTix.Common.Commands.Command command)
		{
			if (Project != null)
			{
				if (Project.TrackedChanges != trackChangesButton.Checked)
					trackChangesButton.Checked = Project.TrackedChanges;
			}
		}

		private void Project_CommandUndone(object sender, GarreTix.Common.Commands.CommandEventArgs e)
		{
			UpdateByCommand(e.Command);
		}

		private void Project_CommandExecuted(object sender, GarreTix.Common.Commands.CommandEventArgs e)
		{
			UpdateByCommand(e.Command);
		}
		#endregion

		#region Button Click Event Handlers

		private void TrackChangesButton_Click(object sender, EventArgs e)
		{
			if (Project != null)
			{
				if (Project.TrackedChanges)
					ExecuteCommand(new StopTrackingChangesCommand(Project));
				else
					ExecuteCommand(new TrackChangesCommand(Project));

				// The flag is read after the command has run, so the button shows the state the
				// command actually left.
				trackChangesButton.Checked = Project.TrackedChanges;
			}
		}

		private void AcceptButton_Click(object sender, EventArgs e)
		{
			if (modelElement != null)
			{
				// The cast throws InvalidCastException when the selected element does not
				// implement IChangeTrackingPrincipal.
				ExecuteCommand(new AcceptChangesCommand((IChangeTrackingPrincipal)modelElement));

				// The changes list is refreshed after the command so that it no longer lists the
				// accepted changes.
				UpdateChanges();
			}
		}

		private void UpdateChanges()
		{
			changesControl.UpdateChanges();
		}

		private void RejectButton_Click(object sender, EventArgs e)
		{
			if (modelElement != null)
			{
				ExecuteCommand(new RejectChangesCommand((IChangeTrackingPrincipal)modelElement));

				UpdateChanges();
			}
		}
		#endregion

		protected override void OnSidebarShown(EventArgs e)
		{
			// The base call raises SidebarShown and reapplies the theme before the element is
			// pushed into the control.
			base.OnSidebarShown(e);
			UpdateContent();
		}

		private void UpdateContent()
		{
			changesControl.ChangeElement = modelElement;
		}
	}
}
