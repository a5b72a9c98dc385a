/*
 * Fills a read-only list with name and value rows of the program's licence state when the form is
 * built. Rows for the trial end and for the licence file are added only when there is a trial
 * licence or a loaded licence file.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core;

namespace ElleRen.Licensing
{
	/// <summary>
	/// Shows what the program knows of its licence: edition, activation, licence id and holder,
	/// trial end and the licence file's holder and period. It only reads them.
	/// </summary>
	public class LicenseInfoForm : DialogForm
	{
		private ListView infoListView;

		public override string LocalizedFormName => "LicenseInfoForm";

		public LicenseInfoForm()
		{
			// InitializeComponent must run first, since BindInfo adds rows to the list it creates.
			InitializeComponent();
			InitializeScalingAndTheme();
			ApplyLocalization();
			BindInfo();
		}

		private void BindInfo()
		{
			AddInfo("Edition", ApplicationInfo.Edition.ToString());
			AddInfo("Version", ApplicationInfo.GetCurrentVersion());
			AddInfo("Activated", ApplicationInfo.IsActivated.ToString());
			AddInfo("LicenseId", ApplicationInfo.LicenseId);
			AddInfo("LicenseEmail", ApplicationInfo.LicenseEmail);
			AddInfo("User", ApplicationInfo.UserFullName);
			AddInfo("FloatingLicense", ApplicationInfo.HasFloatingLicense.ToString());
			// The trial end date is shown only with a trial licence, formatted as a short date in
			// the current culture.
			if (ApplicationInfo.HasTrialLicense)
				AddInfo("TrialLicenseTo", ApplicationInfo.TrialLicenseToDate.ToString("d", CultureInfo.CurrentCulture));
			// A licence file is shown only when one loads: without its signature key none does.
			var licenseFile = License.GetLicenseFile();
			if (licenseFile != null)
			{
				AddInfo("LicensedTo", licenseFile.Name);
				AddInfo("LicenseFrom", licenseFile.FromDate.ToString("d", CultureInfo.CurrentCulture));
				AddInfo("LicenseTo", licenseFile.ToDate.ToString("d", CultureInfo.CurrentCulture));
			}
		}

		private void AddInfo(string name, string value)
		{
			// A null value becomes an empty cell, so missing licence details still show their row.
			infoListView.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
		}

		private void InitializeComponent()
		{
			infoListView = new ListView { Name = "infoListView", Dock = DockStyle.Fill, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None, View = View.Details };
			infoListView.Columns.Add("name", 130);
			infoListView.Columns.Add("value", 220);
			Controls.Add(infoListView);
			var closeButton = new Button { Name = "closeButton", Text = "##Close", DialogResult = DialogResult.OK };
			AddDialogButtons(closeButton, closeButton);
			ClientSize = new Size(384, 261);
			Name = "LicenseInfoForm";
			Text = "##LicenseInfo";
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
