/*
 * Internal contract for building a project tree from a Project, sorted by OrderType.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.ProjectTreeCreation.Strategies;

interface IProjectTreeStrategy
{
    ProjectTreeOrderType OrderType { get; set; }

    void FillTreeView(Project project);

    void UpdateTreeView(Project project);
}
