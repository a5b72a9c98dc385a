/*
 * Contract for a behavior tree node in the model, combining the shared model element contracts
 * with behavior text, a component, a label, an operator, a tag and traceability data.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

public interface INode : IModelElement, IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, IIdentifiableProjectItem,
    IProjectOwned, INamedItem, IIdentifiable, Stereotyping.IStereotypable, IDocumentable, ITaggedValuableElement, ITaggedValuable, IStyleable,
    ILinkableObject, IChangeNotifiable, ISynchronizable, IModelVersionable, IDiagramOwner, IProjectItemWithLinks,
    IChangeTrackingPrincipal, INameAliasedItem
{
    string Behavior { get; set; }

    /// <summary>
    /// Getter only: callers change the behavior through Behavior, not here.
    /// </summary>
    string BehaviorText { get; }

    string BehaviorTypeEndSymbol { get; }

    string BehaviorTypeStartSymbol { get; }

    string Component { get; set; }

    /// <summary>
    /// Component has both a string form and this model element reference, and each has its own
    /// setter here.
    /// </summary>
    IModelElement ComponentReference { get; set; }

    string Label { get; set; }

    NodeOperator NodeOperator { get; set; }

    string Tag { get; set; }

    string TagText { get; }

    string TraceabilityLink { get; set; }

    IModelElement TraceabilityLinkReference { get; set; }

    TraceabilityStatus TraceabilityStatus { get; set; }
}
