/*
 * String keys whose values equal their own identifiers; changing a value changes every comparison
 * made against it.
 */
namespace ElleRen.AppTutorial
{
	public static class TutorialControls
	{
		public const string StartPage = "StartPage";
		public const string NewProjectButton = "NewProjectButton";
		public const string ProjectPropertiesPage = "ProjectPropertiesPage";
		public const string DiagramMenu = "DiagramMenu";
		public const string Toolbox = "Toolbox";
		public const string MainForm = "MainForm";
	}
}
