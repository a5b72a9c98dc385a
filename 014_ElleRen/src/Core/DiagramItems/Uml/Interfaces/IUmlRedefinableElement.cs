using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML redefinable element.
/// </summary>
public interface IUmlRedefinableElement : IUmlNamedElement
{
    /// <summary>
    /// Gets or sets a value indicating whether this is a leaf.
    /// </summary>
    /// <value>Boolean value indicating whether this is a leaf.</value>
    bool IsLeaf { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this is a root.
    /// </summary>
    /// <value>Boolean value indicating whether this is a root.</value>
    bool IsRoot { get; set; }
}
