/*
 * Shows a dialog that creates a user, or edits the user given to the second constructor, with a
 * license, name, description, login, optional password and a set of allowed actions. When the form
 * loads, it fills the license list from FreeLicenses, builds the fixed list of rights, and then
 * copies any current UserDefinition into the controls. When OK is clicked, CheckForm validates the
 * input. If it passes, a fresh UserDefinition is built from the controls and returned through the
 * UserDefinition property. If it fails, DialogResult is reset so the dialog stays open. The caller
 * must fill FreeLicenses before the form loads, because the list is read only in OnLoad.
 */
using GarreTix.Controls.Base;
using GarreTix.Controls.EnhancedList;
using GarreTix.Localization;
using ElleRen.Core.Client;
using ElleRen.Core.GarreTixServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvnoRio.Gui.Forms.Users
{
	public partial class UserForm : DialogForm
	{
		/// <summary>
		/// Used only by CheckForm, to ask the server whether a login is already taken.
		/// </summary>
		private GarreTixClient client;
		/// <summary>
		/// The first constructor sets this to true, and the editing constructor clears it after
		/// chaining. While it is true, CheckForm always runs the server check for the login.
		/// </summary>
		private bool isNew;

		/// <summary>
		/// Holds the edited user's login in lowercase. CheckForm compares it with the lowercased
		/// new login, so a case-only change counts as no change.
		/// </summary>
		private string initialName = "";

		/// <summary>
		/// Stays null for a new user, and okButton_Click turns null into an empty Id.
		/// </summary>
		private string editedUserId;

		/// <summary>
		/// The caller adds license ids to this list through FreeLicenses before the dialog is
		/// shown.
		/// </summary>
		private List<string> freeLicenses = new List<string>();

		private UserDefinition userDefinition;

		public UserForm(GarreTixClient client)
		{
			InitializeComponent();

			this.client = client;
			isNew = true;
		}

		/// <summary>
		/// Chains to the first constructor so the controls and client are set up first. The user's
		/// Login must be non-null here because ToLower is called on it.
		/// </summary>
		public UserForm(GarreTixClient client, UserDefinition user)
			: this(client)
		{
			userDefinition = user;
			isNew = false;
			editedUserId = user.Id;
			initialName = user.Login.ToLower();
		}

		/// <summary>
		/// A value set here before the form loads is shown by BindUser, but isNew and editedUserId
		/// keep their constructor values. After a passing OK click, the getter returns the rebuilt
		/// object.
		/// </summary>
		public UserDefinition UserDefinition
		{
			get { return userDefinition; }
			set { userDefinition = value; }
		}

		public List<string> FreeLicenses
		{
			get { return freeLicenses; }
		}

		public override string LocalizedFormName
		{
			get { return "UserForm"; }
		}

		/// <summary>
		/// Licenses are bound before BindUser so that it can find the user's license in the list,
		/// and rights are built before BindAllowedActions sets their check marks.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			BindLicenses();
			BindRights();

			if (userDefinition != null)
			{
				BindUser(userDefinition);
			}
		}

		private void BindRights()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetSpecializedLocalizer("Global", "ActionType");

			// Every item is localized once all are added, so the enum names shown are
			// translated.
			rightsEnhancedListBox.Clear();

			// Each item's Tag carries its ActionType, which GetAllowedActions and
			// BindAllowedActions read back.
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.All.ToString(), true, ActionType.All), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.LoginToServerConsole.ToString(), true, ActionType.LoginToServerConsole), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.AddUser.ToString(), true, ActionType.AddUser), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.EditUser.ToString(), true, ActionType.EditUser), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.DeleteUser.ToString(), true, ActionType.DeleteUser), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.RestoreUser.ToString(), true, ActionType.RestoreUser), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.LockUser.ToString(), true, ActionType.LockUser), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.UnlockUser.ToString(), true, ActionType.UnlockUser), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ListActiveUsers.ToString(), true, ActionType.ListActiveUsers), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ListAllActiveUsers.ToString(), true, ActionType.ListAllActiveUsers), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ListUsers.ToString(), true, ActionType.ListUsers), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ListUserGroups.ToString(), true, ActionType.ListUserGroups), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.InsertMainServerLicense.ToString(), true, ActionType.InsertMainServerLicense), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.InsertLicense.ToString(), true, ActionType.InsertLicense), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.RemoveLicense.ToString(), true, ActionType.RemoveLicense), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ListLicenseKeys.ToString(), true, ActionType.ListLicenseKeys), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ViewLicenses.ToString(), true, ActionType.ViewLicenses), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.AssignLicenseToUser.ToString(), true, ActionType.AssignLicenseToUser), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ListLogs.ToString(), true, ActionType.ListLogs), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ListLocks.ToString(), true, ActionType.ListLocks), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.InitializeServer.ToString(), true, ActionType.InitializeServer), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ResetServerToDefaults.ToString(), true, ActionType.ResetServerToDefaults), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ShutDownServer.ToString(), true, ActionType.ShutDownServer), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.SendMessage.ToString(), true, ActionType.SendMessage), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.GlobalTasks.ToString(), true, ActionType.GlobalTasks), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.GlobalTasksNewProject.ToString(), true, ActionType.GlobalTasksNewProject), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.ListSolutions.ToString(), true, ActionType.ListSolutions), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.AddSolution.ToString(), true, ActionType.AddSolution), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.SetSolutionInfo.ToString(), true, ActionType.SetSolutionInfo), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.DeleteSolution.ToString(), true, ActionType.DeleteSolution), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.RestoreSolution.ToString(), true, ActionType.RestoreSolution), false);
			rightsEnhancedListBox.AddItem(new EnhancedListItem(ActionType.LockFile.ToString(), true, ActionType.LockFile), false);
			rightsEnhancedListBox.Items.ForEach(x => x.Localize(localizer));
		}

		private void BindLicenses()
		{
			// The list is copied into an array, so entries added to FreeLicenses after the form
			// loads are not shown.
			licenseComboBox.SetItems(freeLicenses.ToArray());
		}

		/// <summary>
		/// The designer gives okButton DialogResult.OK, so the dialog closes after this handler
		/// unless the failure branch sets DialogResult to None.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			if (CheckForm())
			{
				// A fresh object replaces the one passed in, so only the fields set below reach
				// the caller. Id stays empty for a new user because editedUserId is only set by the
				// editing constructor.
				userDefinition = new UserDefinition();
				userDefinition.Id = editedUserId ?? "";
				userDefinition.LicenseId = licenseComboBox.SelectedItem as string;
				userDefinition.Name = usernameTextBox.Text.Trim();
				userDefinition.Description = descriptionTextBox.Text.Trim();
				userDefinition.Login = loginTextBox.Text.Trim();

				// The password is taken only while the box is checked; otherwise PasswordHash
				// keeps the new object's default. The text is stored as typed, without trimming.
				if (changePasswordCheckBox.Checked)
				{
					userDefinition.PasswordHash = passwordTextBox.Text;
				}

				// Each checked right's ActionType tag is stored as its integer value.
				userDefinition.AllowedActions.AddRange(GetAllowedActions().Cast<int>());
			}
			else
			{
				this.DialogResult = DialogResult.None;
			}
		}

		private ActionType[] GetAllowedActions()
		{
			return rightsEnhancedListBox.Items.Where(x => x.IsChecked).Select(x => (ActionType)x.Tag).ToArray();
		}

		/// <summary>
		/// Runs its checks in order: license, name, login, then login uniqueness. The first failure
		/// shows a localized message, focuses the control concerned and returns false. Only the
		/// uniqueness check calls the server.
		/// </summary>
		private bool CheckForm()
		{
			if (licenseComboBox.SelectedItem == null)
			{
				Localizer.Instance.ShowLocalizedMessageBox("MissingLicenseKey", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				licenseComboBox.Focus();
				licenseComboBox.ShowDropDown();
				return false;
			}

			if (string.IsNullOrWhiteSpace(usernameTextBox.Text))
			{
				Localizer.Instance.ShowLocalizedMessageBox("MissingUserName", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				usernameTextBox.Focus();
				return false;
			}

			string newLogin = loginTextBox.Text.ToLower();

			if (string.IsNullOrWhiteSpace(newLogin))
			{
				Localizer.Instance.ShowLocalizedMessageBox("MissingUserLogin", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				loginTextBox.Focus();
				return false;
			}

			// For example, when editing "Bob", initialName is "bob". Typing "BOB" gives "bob",
			// which matches, so the server is not asked. Typing "rob" triggers
			// UserLoginExists("rob").
			if (isNew || newLogin != initialName)
			{
				if (client.UserLoginExists(newLogin))
				{
					Localizer.Instance.ShowLocalizedMessageBox("UserLoginAlreadyExists", newLogin, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					loginTextBox.Focus();
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The designer starts passwordTextBox disabled, so it is editable only while this box is
		/// checked.
		/// </summary>
		private void changePasswordCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			passwordTextBox.Enabled = changePasswordCheckBox.Checked;
		}

		private void BindUser(UserDefinition user)
		{
			usernameTextBox.Text = user.Name ?? "";
			descriptionTextBox.Text = user.Description;

			// The user's own license may not be among the free ones, so it is appended to make it
			// selectable.
			if (user.LicenseId != null && !licenseComboBox.Items.Contains(user.LicenseId))
			{
				licenseComboBox.AddItem(user.LicenseId);
			}

			licenseComboBox.SelectedValue = user.LicenseId;
			loginTextBox.Text = user.Login;

			BindAllowedActions(user);
		}

		private void BindAllowedActions(UserDefinition user)
		{
			// Existing check marks are cleared first, so only the user's actions end up checked.
			rightsEnhancedListBox.UncheckAllVisible();

			if (user.AllowedActions != null)
			{
				// Each stored value is cast to ActionType. A value with no matching list item is
				// skipped by the null check below.
				foreach (ActionType actionType in user.AllowedActions)
				{
					// The Tag type is tested before the cast, so an item whose Tag is not an
					// ActionType is passed over.
					EnhancedListItem item = rightsEnhancedListBox.Items.FirstOrDefault(x => x.Tag is ActionType && (ActionType)x.Tag == actionType);

					if (item != null)
					{
						item.IsChecked = true;
					}
				}
			}
		}
	}
}
