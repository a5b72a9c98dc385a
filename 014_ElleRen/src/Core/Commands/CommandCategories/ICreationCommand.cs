/*
 * Marks a project-tree-changing command that exposes the diagram elements it created.
 */
using ElleRen.Core.Projecting;
using System.Collections.Generic;

namespace ElleRen.Core.Commands.CommandCategories
{
    public interface ICreationCommand : IProjectTreeChangeCommand
    {
        IList<IConcreteDiagramElement> CreatedElements { get; }

    }
}
