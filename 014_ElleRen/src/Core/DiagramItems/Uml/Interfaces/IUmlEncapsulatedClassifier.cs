using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;
using GarreTix.Common.TextRendering;

namespace ElleRen.Core.DiagramItems.Uml.Interfaces;

/// <summary>
/// Interface representing a UML encapsulated classifier.
/// </summary>
public interface IUmlEncapsulatedClassifier : IUmlStructuredClassifier, IElementWithPorts
{
    /// <summary>
    /// Sets the <see cref="Ports"/> collection to the specified collection of <see cref="PortField"/>.
    /// </summary>
    /// <param name="ports"><see cref="IEnumerable{T}"/> object that is used to iterate over the
    /// set of <see cref="PortField"/> instances that will become the <see cref="Ports"/> collection for this element.</param>
    void SetPorts(IEnumerable<PortField> ports);
}
