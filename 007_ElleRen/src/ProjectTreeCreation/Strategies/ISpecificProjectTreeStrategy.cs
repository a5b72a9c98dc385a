/*
 * Extends IProjectTreeStrategy with overloads that take an explicit list of items in place of a
 * whole Project.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.ProjectTreeCreation.Strategies;

interface ISpecificProjectTreeStrategy : IProjectTreeStrategy
{
    void FillTreeView(List<IIdentifiableProjectItem> items);

    void UpdateTreeView(List<IIdentifiableProjectItem> items);
}
