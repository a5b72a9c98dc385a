/*
 * Command marker interfaces: a creation command lists the diagram elements it created, and
 * life-cycle commands name their diagram or project.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace GarreTix.Common.Commands.CommandCategories
{
    public interface ICreationCommand : IProjectTreeChangeCommand
    {
        IList<IConcreteDiagramElement> CreatedElements { get; }
    }

    interface IDiagramItemLifeCycleCommand
    {
        Diagram Diagram { get; }
    }

    public interface IProjectItemLifeCycleCommand
    {
        Project Project { get; }
    }


}
