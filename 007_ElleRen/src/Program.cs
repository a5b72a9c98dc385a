using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarreTix.Controls.SplashScreen;

namespace ElleRen
{
	/// <summary>
	/// The program's entry point: hands AppCore's error handlers to Windows Forms and the domain,
	/// shows the splash window, hands it and this assembly to AppCore and runs AppCore.Main with the
	/// arguments; the program ends when it returns.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.ThreadException += AppCore.Application_ThreadException;
			AppDomain.CurrentDomain.UnhandledException += AppCore.CurrentDomain_UnhandledException;
			var splash = new SplashWindow();
			splash.Show();
			Application.DoEvents();
			AppCore.FirstSplash = splash;
			AppCore.StartAssembly = Assembly.GetExecutingAssembly();
			AppCore.Main(args);
			// Without its message loop (an unsigned build) AppCore.Main returns with its main window
			// open: the program ends here, its windows closed and disposed with all they hold (left to
			// the finalizers, they fail as the runtime ends).
			foreach (Form form in new List<Form>(Application.OpenForms.OfType<Form>()))
			{
				form.Close();
				form.Dispose();
			}
		}
	}
}
