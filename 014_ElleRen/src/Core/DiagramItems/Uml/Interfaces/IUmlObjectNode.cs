using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML object node.
/// </summary>
public interface IUmlObjectNode : IUmlTypedElement, IChangeTrackable, IUmlActivityNode
{
    /// <summary>
    /// Gets or sets a value indicating whether this is a control type.
    /// </summary>
    /// <value>Boolean indicating whether this is a control type.</value>
    bool IsControlType { get; set; }

    /// <summary>
    /// Gets or sets a value indicating the ordering for this type.
    /// </summary>
    /// <value>An <see cref="ObjectNodeOrderingKind"/> enumeration value indicating
    /// the ordering for this type.</value>
    ObjectNodeOrderingKind Ordering { get; set; }
}
