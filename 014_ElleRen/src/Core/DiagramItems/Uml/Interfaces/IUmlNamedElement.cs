using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a named element.
/// </summary>
public interface IUmlNamedElement : IUmlVisible
{
    /// <summary>
    /// Gets a value indicating whether this is a container for other diagram items.
    /// </summary>
    /// <value>True if this diagram item is a container for other diagram items.</value>
    bool IsContainer { get; }
}
