using System.Linq;
using System.Windows.Forms;
using GarreTix.Localization;
using ElleRen.Properties;

namespace ElleRen
{
	/// <summary>
	/// The choice of the program's language among the installed localizations (Data/Languages);
	/// the one set before is chosen at first.
	/// </summary>
	public class LanguageForm : Form
	{
		private readonly ListBox languageListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = nameof(LocalizationInfo.LanguageName) };

		public LanguageForm()
		{
			Text = "Language";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new System.Drawing.Size(260, 240);

			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			AcceptButton = okButton;
			Controls.Add(languageListBox);
			Controls.Add(okButton);

			var localizations = LocalizationManager.Instance.Localizations.ToArray();
			languageListBox.Items.AddRange(localizations);
			languageListBox.SelectedItem = localizations.FirstOrDefault(x => x.LanguageCode == Settings.Default.Language);
		}

		/// <summary>
		/// The code of the chosen language; the one set before (or English) when none is chosen.
		/// </summary>
		public string SelectedLanguage =>
			(languageListBox.SelectedItem as LocalizationInfo)?.LanguageCode
			?? (string.IsNullOrEmpty(Settings.Default.Language) ? "en" : Settings.Default.Language);
	}
}
