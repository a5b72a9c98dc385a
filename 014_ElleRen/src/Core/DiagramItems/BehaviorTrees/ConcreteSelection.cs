/*
 * Diagram-side element that wraps a Selection model item, built with or without bounds; it adds
 * nothing to what ConcreteNode provides.
 */
using System.Drawing;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class ConcreteSelection : ConcreteNode<ConcreteSelection, Selection>
{
	protected ConcreteSelection()
	{
	}
	
	public ConcreteSelection(Selection item) : base(item)
	{
	}

	public ConcreteSelection(Selection item, RectangleF bounds) : base(item, bounds)
	{
	}
}
