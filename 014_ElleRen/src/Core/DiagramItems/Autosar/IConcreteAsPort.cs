/*
 * Contract for a concrete diagram element that stands for an Autosar port: the shared diagram
 * element contracts plus one flag, ShowFullRepresentation, which callers can both read and change.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Autosar
{
    public interface IConcreteAsPort : IConcreteDiagramElement, IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable,
        IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, Stereotyping.IStereotypable, IOrderableItem, IStyleable,
        IChangeNotifiable, ISynchronizable, IDocumentable
    {
        bool ShowFullRepresentation { get; set; }
    }
}
