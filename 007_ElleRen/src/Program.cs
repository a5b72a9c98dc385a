using System;
using System.Reflection;
using System.Windows.Forms;
using GarreTix.Controls.SplashScreen;

namespace ElleRen
{
	/// <summary>
	/// The program's entry point: shows the splash window, hands it and this assembly to AppCore
	/// and runs AppCore.Main with the arguments.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			var splash = new SplashWindow();
			splash.Show();
			Application.DoEvents();
			AppCore.FirstSplash = splash;
			AppCore.StartAssembly = Assembly.GetExecutingAssembly();
			AppCore.Main(args);
		}
	}
}
