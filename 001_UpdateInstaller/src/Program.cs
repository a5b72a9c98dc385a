/*
 * Reads the source and target folders from the first two arguments and shows the installing form.
 */
using System;
using System.Windows.Forms;

namespace UpdateInstaller {
	static class Program {
		[STAThread]
		static void Main(string[] args) {
			ApplicationConfiguration.Initialize();

			var sourcePath = args[0];
			var targetPath = args[1];

			Application.Run(new UpdateProgressForm(sourcePath, targetPath));
		}
	}
}
