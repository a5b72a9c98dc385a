/*
 * Contract for a BPMN choreography activity in the model: the shared model element contracts plus
 * a loop type, an initiating participant and a read-only participant list. The contract exposes no
 * call that changes Participants, while Initiating has a setter.
 */
using System.Collections.ObjectModel;
using GarreTix.Common.TextRendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.Bpmn;

public interface IBpmnChoreographyActivity : IModelElement, IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, IIdentifiableProjectItem,
    IProjectOwned, INamedItem, IIdentifiable, Stereotyping.IStereotypable, IDocumentable, ITaggedValuableElement, ITaggedValuable, IStyleable,
    ILinkableObject, IChangeNotifiable, ISynchronizable, IModelVersionable, IDiagramOwner, IProjectItemWithLinks,
    IChangeTrackingPrincipal, INameAliasedItem
{
    ChoreographyLoopType LoopType { get; set; }

    BpmnParticipant Initiating { get; set; }

    ReadOnlyCollection<BpmnParticipant> Participants { get; }
}
