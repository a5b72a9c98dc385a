using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ElleRen;
using ElleRen.Core;

namespace GarreTix.Controls.SplashScreen
{
	/// <summary>
	/// The window shown while the program starts: the logo, the title with the edition, the
	/// version and the licence state. AppCore makes the first main window its owner and closes it
	/// once that window is shown.
	/// </summary>
	public class SplashWindow : Form, ISplash
	{
		private readonly Label titleLabel;
		private readonly Label licenseLabel;

		public SplashWindow()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			BackColor = Color.White;
			ClientSize = new Size(480, 280);
			Text = ApplicationInfo.AppName;

			var logo = new PictureBox
			{
				Image = ElleRen.Properties.Resources.sim_full_logo,
				SizeMode = PictureBoxSizeMode.Zoom,
				Bounds = new Rectangle(20, 20, 440, 160)
			};
			titleLabel = new Label { AutoSize = false, Bounds = new Rectangle(20, 190, 440, 30), Font = new Font(Font.FontFamily, 14f) };
			licenseLabel = new Label { AutoSize = false, Bounds = new Rectangle(20, 225, 440, 40), ForeColor = Color.DimGray };
			Controls.AddRange(new Control[] { logo, titleLabel, licenseLabel });
			UpdateLicenseInfo();
		}

		/// <summary>
		/// Shows the title for the chosen edition and whom the licence belongs to, or that the
		/// program runs in its evaluation period. Called by AppCore.Main after licence validation.
		/// </summary>
		public void UpdateLicenseInfo()
		{
			titleLabel.Text = ApplicationInfo.AppMainWindowTitle + " " + Assembly.GetExecutingAssembly().GetName().Version;
			if (ApplicationInfo.IsActivated)
			{
				licenseLabel.Text = "Licensed to " + (string.IsNullOrEmpty(ApplicationInfo.LicenseEmail) ? ApplicationInfo.UserFullName : ApplicationInfo.LicenseEmail);
			}
			else if (ApplicationInfo.HasTrialLicense)
			{
				licenseLabel.Text = "Trial licence until " + ApplicationInfo.TrialLicenseToDate.ToShortDateString();
			}
			else
			{
				licenseLabel.Text = "Evaluation version";
			}
			Refresh();
		}
	}
}
