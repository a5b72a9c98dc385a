/*
 * Contract for a diagram element with a description: the shared element contracts plus a nullable
 * ShowDescription setting and a plain bool reading of whether the description is displayed.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface IDescribedElement : IConcreteDiagramElement, IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable,
    IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, Stereotyping.IStereotypable, IOrderableItem, IStyleable,
    IChangeNotifiable, ISynchronizable, IDocumentable
{
    bool? ShowDescription { get; set; }

    bool IsDescriptionDisplayed { get; }
}
