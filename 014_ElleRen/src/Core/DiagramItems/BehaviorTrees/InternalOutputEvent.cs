/*
 * Model node of type "bt-internal-output-event" that creates a ConcreteInternalOutputEvent at the
 * given bounds and supplies its paired symbols.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class InternalOutputEvent : Node<ConcreteInternalOutputEvent>
{
	protected InternalOutputEvent()
	{}

	public InternalOutputEvent(Project project, string name) : base(project, name)
	{ }

	public InternalOutputEvent(Project project, string name, string id) : base(project, name, id)
	{ }

	public override string TypeName => "bt-internal-output-event";

	public override ConcreteInternalOutputEvent CreateTypedDiagramElement(RectangleF bounds)
	{
		return new ConcreteInternalOutputEvent(this, bounds);
	}

	/// <summary>
	/// "&lt;" and "&gt;" reverse InternalInputEvent's pair, just as ExternalOutputEvent reverses
	/// ExternalInputEvent's, so direction and internal or external both show in the markers.
	/// </summary>
	public override string BehaviorTypeStartSymbol => "<";

	public override string BehaviorTypeEndSymbol => ">";
}
