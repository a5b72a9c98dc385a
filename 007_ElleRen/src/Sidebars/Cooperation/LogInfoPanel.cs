/*
 * Shows recent server log entries in a grid with date, user and text columns. The constructor
 * builds the columns and keeps a localizer that GetLogText uses to turn each entry's type and text
 * into a message. UpdateLogs fetches the entries through Client, which must be set first, and
 * replaces all non-fixed rows with them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using ElleRen.Core.Client;

using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

namespace ElleRen.Sidebars.Cooperation
{
	public partial class LogInfoPanel : UserControl, ILocalizable
	{
		private SpecializedLocalizer localizer;
		private GridColumn logDateColumn;
		private GridColumn textColumn;
		private GridColumn userColumn;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GarreTixClient Client { get; internal set; }

		#region ILocalizable Members

		public string LocalizedFormName
		{
			get { return nameof(LogInfoPanel); }
		}
		#endregion

		public LogInfoPanel()
		{
			InitializeComponent();

			// This field localizer is kept for GetLogText and is separate from the one used for
			// the column headers.
			localizer = Localizer.Instance.GetLocalizer(this);
			InitializeGrid();
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			var localizer = Localizer.Instance.GetLocalizer(this);
			localizer.AutoLocalizeControl(this);
			return localizer;
		}

		private void InitializeGrid()
		{
			// Column headers come from a specialized localizer keyed by the form name and
			// "Control".
			var localizer = Localizer.Instance.GetSpecializedLocalizer(LocalizedFormName, nameof(Control));

			logsGrid.ClearColumns();

			logsGrid.AddColumn(new GridColumn(logsGrid.Data, "", "", 20) { IsEditable = false, IsSortable = false });
			logDateColumn = logsGrid.AddColumn("LogDate", localizer.Get("LogDate", true), 100);
			logDateColumn.Type = typeof(DateTime);
			userColumn = logsGrid.AddColumn("User", localizer.Get("User", true), 100);
			textColumn = logsGrid.AddColumn("Text", localizer.Get("Text", true), 300);
		}

		public async Task UpdateLogs()
		{
			List<LogItemDefinition> logs = await Client.GetLastLogs(DateTime.Now, 0, 100, true);

			logsGrid.BeginUpdate();
			// Old rows are cleared only after the fetch succeeds, so the previous list stays
			// visible while waiting.
			logsGrid.ClearNonFixedRows();

			foreach (LogItemDefinition log in logs)
			{
				GridRow row = logsGrid.AddRow(new object[]
					{
						null,
						log.LogDate,
						Client.GetUserName(log.UserId),
						GetLogText(log),
						false,
					});

				// The full LogItemDefinition is kept in the row's Tag.
				row.Tag = log;
			}

			logsGrid.EndUpdate();
		}

		private string GetLogText(LogItemDefinition log)
		{
			// The entry's type name is the localization key and its text is the single argument,
			// so an entry whose type name is T with text "a" yields Localize("T", ["a"]).
			string result = localizer.Localize(log.Type.ToString(), new string[] { log.Text });
			return result;
		}
	}
}
