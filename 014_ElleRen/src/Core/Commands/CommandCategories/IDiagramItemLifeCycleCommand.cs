/*
 * Declares an internal category that exposes the diagram a command works on.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.CommandCategories
{
    interface IDiagramItemLifeCycleCommand
    {
        Diagram Diagram { get; }
    }
}
