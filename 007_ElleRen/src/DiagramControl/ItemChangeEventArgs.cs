/*
 * Carries the items reported by a change event, either diagram elements or model elements. Each
 * constructor fills only one of the two private lists, so the other stays empty, and the
 * interface-typed properties are rebuilt from the stored base lists on each read.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl;

public class ItemChangeEventArgs {
	/// <summary>
	/// Returns the backing list itself, so any change made through it is seen by every later reader
	/// of these args.
	/// </summary>
	public List<ConcreteDiagramElementBase> ChangedElementBases => changedElements;
	public List<IConcreteDiagramElement> ChangedElements => changedElements.GetSpecifications();
	public List<IModelElement> ChangedModelElements => changedModelElements.GetModels();
	public List<ModelElementBase> ChangedModelElementBases => changedModelElements;
	private readonly List<ConcreteDiagramElementBase> changedElements = [];
	private readonly List<ModelElementBase> changedModelElements = [];

	public ItemChangeEventArgs(ConcreteDiagramElementBase changedElement) {
		changedElements.Add(changedElement);
	}

	public ItemChangeEventArgs(ModelElementBase changedElement) {
		changedModelElements.Add(changedElement);
	}

	public ItemChangeEventArgs(IEnumerable<ConcreteDiagramElementBase> changedElements) {
		this.changedElements.AddRange(changedElements);
	}

	public ItemChangeEventArgs(IEnumerable<ModelElementBase> changedElements) {
		changedModelElements.AddRange(changedElements);
	}

	public ItemChangeEventArgs(IConcreteDiagramElement changedElement) {
		// A null argument still adds one entry, a null, because the conditional access yields null
		// instead of throwing.
		changedElements.Add(changedElement?.BaseElement);
	}

	public ItemChangeEventArgs(IModelElement changedElement) {
		changedModelElements.Add(changedElement?.Base);
	}

	public ItemChangeEventArgs(IEnumerable<IConcreteDiagramElement> changedElements) {
		this.changedElements.AddRange(changedElements.GetBases());
	}

	public ItemChangeEventArgs(IEnumerable<IModelElement?> changedElements) {
		changedModelElements.AddRange(changedElements.GetBases<IModelElement>());
	}
}
