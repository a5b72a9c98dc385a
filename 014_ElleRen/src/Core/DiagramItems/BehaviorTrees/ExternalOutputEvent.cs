/*
 * Model node of type "bt-external-output-event" that creates a ConcreteExternalOutputEvent at the
 * given bounds and supplies its paired symbols.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class ExternalOutputEvent : Node<ConcreteExternalOutputEvent>
{
	protected ExternalOutputEvent()
	{}

	public ExternalOutputEvent(Project project, string name) : base(project, name)
	{ }

	public ExternalOutputEvent(Project project, string name, string id) : base(project, name, id)
	{ }

	public override string TypeName => "bt-external-output-event";

	public override ConcreteExternalOutputEvent CreateTypedDiagramElement(RectangleF bounds)
	{
		return new ConcreteExternalOutputEvent(this, bounds);
	}

	/// <summary>
	/// "&lt;&lt;" and "&gt;&gt;" are ExternalInputEvent's pair in reverse order, so in marker text
	/// the two differ only by direction.
	/// </summary>
	public override string BehaviorTypeStartSymbol => "<<";

	public override string BehaviorTypeEndSymbol => ">>";
}
