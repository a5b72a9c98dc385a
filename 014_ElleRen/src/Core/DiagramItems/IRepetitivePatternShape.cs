/*
 * Contract for a repeated model element: the shared model element contracts plus a settable
 * Repetitions count and read-only minimum and maximum counts. Nothing in this contract ties
 * Repetitions to those bounds; that is left to implementers.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;
using ElleRen.Core.Projecting.Versioning;
using ElleRen.Synchro.Synchronization;

namespace ElleRen.Core.DiagramItems;

public interface IRepetitivePatternShape : IModelElement, IMultiMementoOriginator, IStereotypableElement, IChangeTrackable, IIdentifiableProjectItem,
    IProjectOwned, INamedItem, IIdentifiable, Stereotyping.IStereotypable, IDocumentable, ITaggedValuableElement, ITaggedValuable, IStyleable,
    ILinkableObject, IChangeNotifiable, ISynchronizable, IModelVersionable, IDiagramOwner, IProjectItemWithLinks,
    IChangeTrackingPrincipal, INameAliasedItem
{
    int Repetitions { get; set; }

    int MinimumRepetitions { get; }

    int MaximumRepetitions { get; }
}
