/*
 * Contract for a BPMN activity in the model: the shared model element contracts plus start and
 * completion quantities, a compensation flag, loop characteristics, resource roles and activity
 * markers.
 */
using System.Collections.Generic;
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

public interface IBpmnActivity : IModelElement, IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, IIdentifiableProjectItem,
    IProjectOwned, INamedItem, IIdentifiable, Stereotyping.IStereotypable, IDocumentable, ITaggedValuableElement, ITaggedValuable, IStyleable,
    ILinkableObject, IChangeNotifiable, ISynchronizable, IModelVersionable, IDiagramOwner, IProjectItemWithLinks,
    IChangeTrackingPrincipal, INameAliasedItem
{
    int CompletionQuantity { get; set; }

    int StartQuantity { get; set; }

    bool IsForCompensation { get; set; }

    /// <summary>
    /// Resources are read-only here and change only as a whole, through SetResources.
    /// </summary>
    ReadOnlyCollection<BpmnResourceRole> Resources { get; }

    BpmnLoopCharacteristics LoopCharacteristics { get; set; }

    void SetResources(IEnumerable<BpmnResourceRole> resources);

    /// <summary>
    /// Markers, unlike resources, change one at a time through the add and remove calls.
    /// </summary>
    ReadOnlyCollection<ActivityMarker> ActivityMarkers { get; }

    void AddActivityMarker(ActivityMarker activityMarker);

    void RemoveActivityMarker(ActivityMarker activityMarker);
}
