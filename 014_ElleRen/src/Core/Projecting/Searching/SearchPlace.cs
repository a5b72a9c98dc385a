/*
 * Names the search scope: the current project, model or diagram.
 */
namespace ElleRen.Core.Projecting.Searching
{
    public enum SearchPlace
    {
        CurrentProject,
        CurrentModel,
        CurrentDiagram
    }
}
