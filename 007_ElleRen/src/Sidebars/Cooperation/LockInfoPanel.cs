/*
 * Lists the locks the server reports for the current project and lets the user release a lock they
 * own. OnLoad builds the grid columns and the style for owned locks, localizes the panel and then
 * adds the toolbar. UpdateData fetches the locks from Client and rebuilds the rows, keeping each
 * LockDefinition in its row's Tag, where the release handler finds it again through
 * GetSelectedLock. Client and Project must be set before data is loaded or a lock is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using ElleRen.Core.Client;
using ElleRen.Core.Projecting;
using ElleRen.Svg;
using ElleRen.Resources.Properties;

using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Rendering;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

namespace ElleRen.Sidebars.Cooperation
{
	using Resources = ElleRen.Resources.Properties.Resources;

	public partial class LockInfoPanel : UserControl, ILocalizable
	{
		private BetterToolbar mainToolbar;
		private Item releaseLockButton;
		private GridColumn creationDateColumn;
		private GridColumn userNameColumn;
		private GridColumn objectColumn;
		private GridStyle ownedLockStyle;

		public LockInfoPanel()
		{
			InitializeComponent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GarreTixClient Client { get; internal set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Project Project { get; set; }

		#region ILocalizable Members

		public string LocalizedFormName
		{
			get { return nameof(LockInfoPanel); }
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The columns and ownedLockStyle created here are used by UpdateData when it builds
			// the rows.
			InitializeGrid();
			ApplyLocalization();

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

			releaseLockButton = mainToolbar.AddButton("ReleaseLock", SvgIcon.FromBytes(Resources.Delete1), ReleaseLockButton_Click, false);
		}

		public async Task UpdateData()
		{
			// The grid is only touched after the awaited fetch has finished, and its rows are then
			// cleared and refilled in a single batch update.
			List<LockDefinition> locks = await Client.GetLocks(Client.ProjectId, true);

			locksGrid.BeginUpdate();
			locksGrid.ClearNonFixedRows();

			foreach(LockDefinition lockDef in locks)
			{
				// A lock's object id is looked up first among project items and then among model
				// elements; when neither matches, the object cell stays empty.
				IIdentifiableProjectItem item = Project.GetItemById(lockDef.ObjectId) ?? Project.GetModelElementById(lockDef.ObjectId, false);

				// The values follow the column order: the blank fixed column, then the creation
				// date, the owner's name and the object text.
				GridRow row = locksGrid.AddRow(new object[]
					{
						null,
						lockDef.CreationDate,
						Client.GetUserName(lockDef.OwnerUserId),
						item?.ToString()
					});

				// The user's own locks are shown in bold on a light green background.
				if (lockDef.OwnerUserId == Client.UserId)
					row.Style = ownedLockStyle;

				row.Tag = lockDef;
			}

			locksGrid.EndUpdate();
		}

		private void InitializeGrid()
		{
			var localizer = Localizer.Instance.GetControlLocalizer(this);

			locksGrid.ClearColumns();

			// Unnamed 20-pixel column that is neither editable nor sortable, matching the single
			// fixed column set in the designer.
			locksGrid.AddColumn(new GridColumn(locksGrid.Data, "", "", 20) { IsEditable = false, IsSortable = false });
			creationDateColumn = locksGrid.AddColumn("CreationDate", localizer.Get("CreationDate", true), 100);
			creationDateColumn.Type = typeof(DateTime);
			userNameColumn = locksGrid.AddColumn("Name", localizer.Get("Name", true), 150);
			objectColumn = locksGrid.AddColumn("Object", localizer.Get("Object", true), 250);

			ownedLockStyle = new GridStyle
			{
				BackgroundColor = Color.LightGreen,
				Font = new Font(locksGrid.Font, FontStyle.Bold)
			};
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			var localizer = Localizer.Instance.GetLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		private async void ReleaseLockButton_Click(object sender, EventArgs e)
		{
			// The button stays disabled while the release and the refresh are awaited, so repeated
			// clicks cannot start another release meanwhile.
			releaseLockButton.Enabled = false;

			LockDefinition lockDef = GetSelectedLock();
			if (lockDef != null)
			{
				// Only the owner may release a lock; for any other lock the user gets a message
				// instead.
				if (lockDef.OwnerUserId == Client.UserId)
				{
					await Client.ReleaseLocks(new[] { lockDef.ObjectId });

					await UpdateData();
				}
				else
					Localizer.Instance.ShowLocalizedMessageBox("NotOwnedLockCannotBeReleased", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			releaseLockButton.Enabled = true;
		}

		private LockDefinition GetSelectedLock()
		{
			// Null when no row is current or the current row holds no LockDefinition, for example
			// the header row.
			LockDefinition lockDef = locksGrid.CurrentRow?.Tag as LockDefinition;
			return lockDef;
		}
	}
}
