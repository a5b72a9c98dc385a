/*
 * Opens the bundled example project from the application's examples folder. Because the method is
 * async void, PerformAction returns to its caller at the first await, before the project has
 * finished opening.
 */
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using System.IO;

namespace ElleRen.Actions.Help
{
	public class OpenExampleProjectAction : ApplicationAction
	{
		public OpenExampleProjectAction(CommandContext context)
			: base(context)
		{
		}

		protected override async void PerformAction()
		{
			string fileName = Path.Combine(ApplicationPaths.Instance.ExamplesPath, "ApplicationStore.simp");
			await ProjectHelper.OpenProjectAsync(Context.Processor.MainApplicationForm as MainForm, new GarreTixPath(PathKind.LocalComputer, fileName));
		}
	}
}
