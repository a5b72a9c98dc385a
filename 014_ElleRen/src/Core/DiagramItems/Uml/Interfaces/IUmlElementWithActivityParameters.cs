using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML element with activity parameters.
/// </summary>
public interface IUmlElementWithActivityParameters : IModelElement
{
    /// <summary>
    /// Gets an enumerable object that can be used to iterate over all the parameters
    /// for this element.
    /// </summary>
    IEnumerable<UmlActivityParameterNode> Parameters { get; }
}
