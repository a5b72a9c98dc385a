/*
 * Contract for strategies that fill a project tree view and refresh it.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.FormLayoutCreators.Strategies
{
    internal interface IProjectTreeStrategy
    {
        ProjectTreeOrderType OrderType { get; set; }
        void FillTreeView(Project project);
        void UpdateTreeView(Project project);
    }
}
