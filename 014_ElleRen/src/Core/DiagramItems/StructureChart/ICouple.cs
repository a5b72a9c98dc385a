/*
 * Declares a model-level couple that combines the model, diagram-owner, linking, versioning, alias
 * and stereotype contracts. Its messages are read through a read-only collection and changed
 * through AddMessage and RemoveMessage.
 */
using System.Collections.ObjectModel;

using GarreTix.Common.TextRendering;

using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Versioning;

namespace ElleRen.Core.DiagramItems.StructureChart;

public interface ICouple: IModelElement, IDiagramOwner, IProjectItemWithLinks, ILinkableObject, IModelVersionable, INameAliasedItem, IStereotypableElement
{
	ReadOnlyCollection<CoupleMessage> Messages { get; }

	void AddMessage(CoupleMessage message);
	void RemoveMessage(CoupleMessage message);
}
