/*
 * Model node of type "bt-external-input-event" that creates a ConcreteExternalInputEvent at the
 * given bounds and supplies its paired symbols.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class ExternalInputEvent : Node<ConcreteExternalInputEvent>
{
	protected ExternalInputEvent()
	{}

	public ExternalInputEvent(Project project, string name) : base(project, name)
	{ }

	public ExternalInputEvent(Project project, string name, string id) : base(project, name, id)
	{ }

	public override string TypeName => "bt-external-input-event";

	public override ConcreteExternalInputEvent CreateTypedDiagramElement(RectangleF bounds)
	{
		return new ConcreteExternalInputEvent(this, bounds);
	}

	/// <summary>
	/// "&gt;&gt;" and "&lt;&lt;" are reversed in ExternalOutputEvent and halved to "&gt;" and
	/// "&lt;" in InternalInputEvent, so the markers show both direction and kind.
	/// </summary>
	public override string BehaviorTypeStartSymbol => ">>";

	public override string BehaviorTypeEndSymbol => "<<";
}
