/*
 * Diagram-side element that wraps a StateRealization item; each public constructor passes the
 * item, and optionally the bounds, to ConcreteNode unchanged.
 */
using System.Drawing;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class ConcreteStateRealization : ConcreteNode<ConcreteStateRealization, StateRealization>
{
	protected ConcreteStateRealization()
	{
	}

	public ConcreteStateRealization(StateRealization item) : base(item)
	{
	}

	public ConcreteStateRealization(StateRealization item, RectangleF bounds) : base(item, bounds)
	{
	}
}
