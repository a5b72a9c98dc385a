/*
 * Contract for diagram elements that can show their super elements' names and inherited fields, on
 * top of the shared diagram element contracts: each has a nullable setting, which may be null, and
 * a plain bool reading, which cannot be.
 */
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface IConcreteElementWithInheritance : IConcreteDiagramElement, IIdentifiableProjectItem, IProjectOwned, INamedItem, IIdentifiable,
    IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, Stereotyping.IStereotypable, IOrderableItem, IStyleable,
    IChangeNotifiable, ISynchronizable, IDocumentable
{
    bool? ShowSuperElementsNames { get; set; }

    bool? ShowInheritedFields { get; set; }

    bool AreSuperElementsNamesDisplayed { get; }

    bool AreInheritedFieldsDisplayed { get; }
}
