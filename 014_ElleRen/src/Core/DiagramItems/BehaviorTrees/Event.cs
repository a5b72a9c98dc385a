/*
 * Model node of type "bt-event" that creates a ConcreteEvent at the given bounds and supplies its
 * start and end behaviour-type symbols.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class Event : Node<ConcreteEvent>
{
	protected Event()
	{}

	public Event(Project project, string name) : base(project, name)
	{ }

	public Event(Project project, string name, string id) : base(project, name, id)
	{ }

	public override string TypeName => "bt-event";

	public override ConcreteEvent CreateTypedDiagramElement(RectangleF bounds)
	{
		return new ConcreteEvent(this, bounds);
	}

	/// <summary>
	/// The start and end symbols are the same string, so the marker reads the same at both ends.
	/// </summary>
	public override string BehaviorTypeStartSymbol => "??";

	public override string BehaviorTypeEndSymbol => "??";
}
