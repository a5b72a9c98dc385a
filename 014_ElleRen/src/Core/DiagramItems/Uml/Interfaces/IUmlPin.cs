using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Represents a UML pin.
/// </summary>
public interface IUmlPin : IUmlObjectNode, IUmlMultiplicityElement
{
    /// <summary>
    /// Gets or sets a value indicating whether this is a control.
    /// </summary>
    /// <value>Boolean indicating whether this is a control.</value>
    bool IsControl { get; set; }
}
