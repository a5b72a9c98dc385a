/*
 * Contract for a frame in the model: the shared model element contracts and activity parameters
 * from IUmlElementWithActivityParameters, plus a settable frame type, a read-only text form of it,
 * and a settable diagram frame flag.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface IFrame : IModelElement, IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, IIdentifiableProjectItem,
    IProjectOwned, INamedItem, IIdentifiable, Stereotyping.IStereotypable, IDocumentable, ITaggedValuableElement, ITaggedValuable, IStyleable,
    ILinkableObject, IChangeNotifiable, ISynchronizable, IModelVersionable, IDiagramOwner, IProjectItemWithLinks,
    IChangeTrackingPrincipal, INameAliasedItem, IUmlElementWithActivityParameters
{
    FrameType FrameType { get; set; }

    string FrameTypeText { get; }

    bool IsDiagramFrame { get; set; }
}
