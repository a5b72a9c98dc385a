/*
 * Contract for binding an item's entities using a Diagram; the call returns a bool.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems;

public interface IBindableFromDiagram
{
    bool BindToEntities(Diagram diagram);
}
