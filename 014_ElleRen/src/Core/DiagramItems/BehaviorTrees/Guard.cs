/*
 * Model node of type "bt-guard" that creates a ConcreteGuard at the given bounds and supplies its
 * start and end behaviour-type symbols.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class Guard : Node<ConcreteGuard>
{
	protected Guard()
	{}

	public Guard(Project project, string name) : base(project, name)
	{ }

	public Guard(Project project, string name, string id) : base(project, name, id)
	{ }

	public override string TypeName => "bt-guard";

	public override ConcreteGuard CreateTypedDiagramElement(RectangleF bounds)
	{
		return new ConcreteGuard(this, bounds);
	}

	/// <summary>
	/// The same string is used at both ends, one character longer than Event's, which is how the
	/// two differ in marker text.
	/// </summary>
	public override string BehaviorTypeStartSymbol => "???";

	public override string BehaviorTypeEndSymbol => "???";
}
