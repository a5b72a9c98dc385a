using System;
using System.Windows.Forms;
using ElleRen.Svg;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Localization;
using System.Drawing;
using ElleRen.Resources;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Core.Projecting.Aliases;
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Controls;
using ElleRen.Controls.TabSwitch;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.Actions;

namespace ElleRen.Forms.Aliases;

	/// <summary>
	/// Form for managing the alias groups of a project.
	/// </summary>
	public partial class AliasManagementForm : MainFormChild, IThumbnailForm
	{
		/// <summary>
		/// The main toolbar for this form.
		/// </summary>
		private BetterToolbar mainToolbar;

		private Item addAliasButton;
		private Item editAliasButton;
		private Item deleteAliasButton;
		private Item activateProjectButton;
		private Item editAliasesButton;

		private string activeText = "Active";

		/// <summary>
		/// The project whose aliases we are using.
		/// </summary>
		private Project project;

		/// <summary>
		/// Constructs the form.
		/// </summary>
		/// <param name="mainForm">The form we should spawn side images from.</param>
		/// <param name="project">The project whose aliases we are using.</param>
		public AliasManagementForm(MainForm mainForm, Project project)
			: base(mainForm)
		{
			InitializeComponent();

			this.project = project;
			BindAliasGroups();

			InitializeToolbar();
		}

		/// <summary>
		/// Initializes the toolbar for the form.
		/// </summary>
		private void InitializeToolbar()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

			mainToolbar = new BetterToolbar();
			mainToolbar.Renderer = ApplicationDefaults.DefaultBetterToolbarRenderer;
			mainToolbar.Localizer = localizer;
			mainToolbar.AutoHeight = true;
			mainToolbar.Dock = DockStyle.Top;
			mainToolbar.Visible = true;
			Controls.Add(mainToolbar);

			addAliasButton = mainToolbar.AddButton(
				"Add",
				SvgIcon.FromBytes(Resources.Properties.Resources.Add1),
				new ItemEventHandler(addAliasGroupButton_Click),
				true);

			editAliasButton = mainToolbar.AddButton(
				"Edit",
				SvgIcon.FromBytes(Resources.Properties.Resources.Edit1),
				new ItemEventHandler(editButton_Click),
				true);

			deleteAliasButton = mainToolbar.AddButton(
				"Delete",
				SvgIcon.FromBytes(Resources.Properties.Resources.Delete1),
				new ItemEventHandler(deleteAliasGroupButton_Click),
				true);

			mainToolbar.AddSeparator();

			activateProjectButton = mainToolbar.AddButton(
				"Activate",
				SvgIcon.FromBytes(Resources.Properties.Resources.Accept1),
				new ItemEventHandler(activateButton_Click),
				true);

			mainToolbar.AddSeparator();

			editAliasesButton = mainToolbar.AddButton(

				"EditAliases",
				SvgIcon.FromBytes(Resources.Properties.Resources.TableProperties1),
				new ItemEventHandler(editAliasesButton_Click),
				true);
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// The list is rebuilt whenever the form becomes active, so changes made in other
			// windows (for example through undo) show up here.
			BindAliasGroups();
		}

		/// <summary>
		/// Initializes the list with values.
		/// </summary>		
		private void BindAliasGroups()
		{
			aliasesListBox.Clear();

			// Rebuilt from scratch on every call, so the selection is not kept after any add,
			// edit, delete or activate.
			AliasGroupListBoxItem item = new AliasGroupListBoxItem(null);
			item.Text = "<Default Names>";
			// The default-names entry is the active one exactly when no alias group is current, so
			// activating it sets the current group to null.
			item.IsActive = (project.CurrentAliasGroup == null);
			// Added first so it always heads the list, above the project's groups.
			aliasesListBox.AddItem(item, false);
			
			var existingGroups = project.AliasManager.Groups;
			foreach (KeyValuePair<string, AliasGroup> aliasGroupPair in existingGroups)
			{
				AliasGroupListBoxItem aliasBoxItem = new AliasGroupListBoxItem(aliasGroupPair.Value);
				if (project.CurrentAliasGroup == aliasGroupPair.Value)
				{
					// Only Text gets the suffix; Name stays unchanged, so the confirmation dialogs
					// receive the plain group name.
					aliasBoxItem.Text = aliasBoxItem.Name + " (" + activeText + ")";
					aliasBoxItem.IsActive = true;
				}
				aliasesListBox.AddItem(aliasBoxItem, false);
			}
		}

		/// <summary>
		/// Adds a new group.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void addAliasGroupButton_Click(object sender, EventArgs e)
		{
			using (AliasGroupForm frm = new AliasGroupForm())
			{
				frm.Owner = ParentForm;
				frm.ShowDialog();

				// Cancelling the dialog leaves the project untouched and skips the refresh.
				if (frm.DialogResult == DialogResult.OK)
				{
					AliasGroup newGroup = frm.Result;
					AddAliasGroupCommand command = new AddAliasGroupCommand(project, newGroup);
					project.Execute(command);
					BindAliasGroups();
				}
			}
		}
		
		private void deleteAliasGroupButton_Click(object sender, EventArgs e)
		{
			AliasGroupListBoxItem item = (AliasGroupListBoxItem)aliasesListBox.SelectedListItem;
			if (item != null)
			{
				//Can't delete the default names entry.
				if (item.Item == null)
				{
                    Localizer.Instance.ShowLocalizedMessageBox("DefaultNamesCannotBeDeleted", item.Name,
														MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
                    DialogResult qresult = Localizer.Instance.ShowLocalizedMessageBox("AliasGroupDeleteConfirmation", item.Name,
														MessageBoxButtons.YesNo, MessageBoxIcon.Information);
					// Deletion goes through a project command, and happens only after an explicit
					// Yes.
					if (qresult == DialogResult.Yes)
					{
						RemoveAliasGroupCommand command = new RemoveAliasGroupCommand(project, item.Item);
						project.Execute(command);
						BindAliasGroups();
					}
				}
			}
		}

		private void activateButton_Click(object sender, EventArgs e)
		{
			AliasGroupListBoxItem item = (AliasGroupListBoxItem)aliasesListBox.SelectedListItem;
			if (item!=null)
			{
				// item.Item is null for the default-names entry, which makes the project fall back
				// to the default names.
				project.Execute(new SetCurrentAliasGroupCommand(project, item.Item));
				BindAliasGroups();
			}
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			AliasGroupListBoxItem item = (AliasGroupListBoxItem)aliasesListBox.SelectedListItem;
			if (item != null)
			{
				//Can't edit the default names entry.
				if (item.Item == null)
				{
                    Localizer.Instance.ShowLocalizedMessageBox("DefaultNamesCannotBeEdited", item.Name,
														MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					using (var frm = new AliasGroupForm(item.Item))
					{
						frm.Owner = ParentForm;
						frm.ShowDialog();

						if (frm.DialogResult == DialogResult.OK)
						{
							// Changes are applied to the existing group through a command rather
							// than by replacing it, so the group's identity, and therefore the
							// current-group check in BindAliasGroups, stays the same.
							project.Execute(new SetAliasGroupPropertiesCommand(item.Item, frm.Result.Name, frm.Result.Description));
							BindAliasGroups();
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the localized form name of the form.  This is the name of the form that appears in the form's title bar.
		/// </summary>
		public override string LocalizedFormName
		{
			get
			{
				return "AliasManagement";
			}
		}

		private void editAliasesButton_Click(object sender, System.EventArgs e)
		{
			MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AliasEditor);
		}
		
		/// <summary>
		/// The fixed icon to use for the form.
		/// </summary>
		private static Image myIcon;

		#region IThumbnailForm Members

		/// <summary>
		/// Reterieves the large icon to use for this form.
		/// </summary>
		/// <returns></returns>
		public Image GetThumbnail()
		{
			// Built once and shared by every instance; created lazily on first request.
			if (myIcon == null)
				myIcon = SvgIcon.FromBytes(Resources.Properties.Resources.Aliases1).
					GetLargeIcon(this);

			return myIcon;
		}

		/// <summary>
		/// Returns true because we want to keep our aspect ratio on our large icons.
		/// </summary>
		/// <returns>True to keep our aspect ratio the same when displaying the icon.</returns>
		public bool MaintainAspectRatio()
		{
			return true;
		}

		#endregion
	}
