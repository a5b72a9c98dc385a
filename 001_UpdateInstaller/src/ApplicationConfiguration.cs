using System.Windows.Forms;

namespace UpdateInstaller {
	/// <summary>
	/// The application start-up settings that newer frameworks generate; written here for net48.
	/// </summary>
	internal static class ApplicationConfiguration {
		public static void Initialize() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
		}
	}
}
