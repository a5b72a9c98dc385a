/*
 * Contract for binding an item's entities using a Project; the call returns a bool.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems;

public interface IBindableFromProject
{
    bool BindToEntities(Project project);
}
