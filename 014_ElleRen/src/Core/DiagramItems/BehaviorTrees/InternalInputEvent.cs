/*
 * Model node of type "bt-internal-input-event" that creates a ConcreteInternalInputEvent at the
 * given bounds and supplies its paired symbols.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class InternalInputEvent : Node<ConcreteInternalInputEvent>
{
	protected InternalInputEvent()
	{}

	public InternalInputEvent(Project project, string name) : base(project, name)
	{ }

	public InternalInputEvent(Project project, string name, string id) : base(project, name, id)
	{ }

	public override string TypeName => "bt-internal-input-event";

	public override ConcreteInternalInputEvent CreateTypedDiagramElement(RectangleF bounds)
	{
		return new ConcreteInternalInputEvent(this, bounds);
	}

	/// <summary>
	/// The single "&gt;" and "&lt;" are the one-character form of ExternalInputEvent's "&gt;&gt;"
	/// and "&lt;&lt;"; the doubled form marks the external variant.
	/// </summary>
	public override string BehaviorTypeStartSymbol => ">";

	public override string BehaviorTypeEndSymbol => "<";
}
