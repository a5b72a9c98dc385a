using System.Drawing;
using System.Windows.Forms;
using ElleRen.Core;

namespace ElleRen.Dialogs
{
    /// <summary>
    /// The about panel of the help page and of the about window: the program's title with its
    /// edition, its version and the user the licence is registered to.
    /// </summary>
    public class AboutControl : UserControl
    {
        private readonly Label titleLabel = new Label { AutoSize = true, Font = new Font(SystemFonts.DefaultFont.FontFamily, 16f, FontStyle.Bold) };
        private readonly Label versionLabel = new Label { AutoSize = true };
        private readonly Label licenseLabel = new Label { AutoSize = true };

        public AboutControl()
        {
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(12) };
            layout.Controls.Add(titleLabel);
            layout.Controls.Add(versionLabel);
            layout.Controls.Add(licenseLabel);
            Controls.Add(layout);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            titleLabel.Text = ApplicationInfo.AppMainWindowTitle;
            versionLabel.Text = ApplicationInfo.GetCurrentVersion();
            licenseLabel.Text = string.IsNullOrEmpty(ApplicationInfo.LicenseEmail) ? ApplicationInfo.UserFullName : ApplicationInfo.LicenseEmail;
        }
    }
}
