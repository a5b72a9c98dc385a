using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML call action.
/// </summary>
public interface IUmlCallAction : IUmlInvocationAction
{
    /// <summary>
    /// Gets or sets a value indicating whether the call is synchronous.
    /// </summary>
    /// <value>Boolean indicating whether the call is synchronous.</value>
    bool IsSynchronous { get; set; }
}
