/*
 * Search scope: the current project, the current model, or the current diagram.
 */
namespace ElleRen.Projecting.Searching
{
	public enum SearchPlace
	{
		CurrentProject, CurrentModel, CurrentDiagram
	}
}
