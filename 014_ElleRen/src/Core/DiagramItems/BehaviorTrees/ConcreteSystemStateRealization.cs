using System.Drawing;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

/// <summary>
/// Placed form of a SystemStateRealization; all construction and layout is inherited from ConcreteNode.
/// </summary>
[System.Serializable]
public class ConcreteSystemStateRealization : ConcreteNode<ConcreteSystemStateRealization, SystemStateRealization>
{
	protected ConcreteSystemStateRealization()
	{
	}

	/// <summary>
	/// Bounds are left to the base when only the model item is given.
	/// </summary>
	public ConcreteSystemStateRealization(SystemStateRealization item) : base(item)
	{
	}

	public ConcreteSystemStateRealization(SystemStateRealization item, RectangleF bounds) : base(item, bounds)
	{
	}
}
