/*
 * Strategy that fills or updates the project tree from a project using a settable order type.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.ProjectTreeCreation.Strategies
{
    internal interface IProjectTreeStrategy
    {
        ProjectTreeOrderType OrderType { get; set; }
        void FillTreeView(Project project);
        void UpdateTreeView(Project project);
    }
}
