/*
 * Contract for a behavior tree node as drawn on a diagram: the shared diagram element contracts
 * plus a Node property, readable and settable, that links the shape to an INode model element.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

public interface IConcreteNode : IConcreteDiagramElement, IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable,
    IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, Stereotyping.IStereotypable, IOrderableItem, IStyleable,
    IChangeNotifiable, ISynchronizable, IDocumentable
{
    INode Node { get; set; }
}
