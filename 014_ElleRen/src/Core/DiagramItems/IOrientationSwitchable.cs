/*
 * Contract for concrete entities that can be set vertical or not through IsVertical, on top of the
 * shared concrete entity and diagram element contracts.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface IOrientationSwitchable : IConcreteEntity, IConcreteDiagramElement, IIdentifiableProjectItem, IProjectOwned, INamedItem,
    IIdentifiable, IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, Stereotyping.IStereotypable, IOrderableItem, IStyleable,
    IChangeNotifiable, ISynchronizable, IDocumentable
{
    bool IsVertical { get; set; }
}
