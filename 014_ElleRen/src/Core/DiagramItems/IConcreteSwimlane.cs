/*
 * Contract for a swimlane shape: orientation switching from IOrientationSwitchable and the shared
 * element contracts, plus closed and collapsed flags, both of which can be read and set.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface IConcreteSwimlane : IOrientationSwitchable, IConcreteEntity, IConcreteDiagramElement, IIdentifiableProjectItem, IProjectOwned,
    INamedItem, IIdentifiable, IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, Stereotyping.IStereotypable, IOrderableItem,
    IStyleable, IChangeNotifiable, ISynchronizable, IDocumentable
{
    bool IsClosed { get; set; }

    bool IsCollapsed { get; set; }
}
