using System.Linq;
using ElleRen.AppTutorial;
using ElleRen.AppTutorial.Wrappers;
using ElleRen.Forms;

namespace ElleRen
{
	public partial class MainForm
	{
		/// <summary>
		/// The pages the tutorial's steps name: the main window itself and, while it is open, the
		/// project properties page.
		/// </summary>
		public ITutorialTargetContext GetTutorialTargetContext(string name)
		{
			return name switch
			{
				TutorialControls.MainForm => this,
				TutorialControls.ProjectPropertiesPage => MdiChildren.OfType<ProjectForm>().FirstOrDefault(),
				_ => null
			};
		}

		/// <summary>
		/// Only the toolbox is a target in the main window; any other name returns null.
		/// </summary>
		public ITutorialTarget GetTutorialTarget(string name)
		{
			return name switch
			{
				TutorialControls.Toolbox => new ControlWrapper(mainToolbox),
				_ => null
			};
		}
	}
}
