/*
 * Model node of type "bt-empty-node" whose diagram element is a ConcreteEmptyNode placed at the
 * given bounds, with blank behaviour-type symbols.
 */
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.BehaviorTrees;

[System.Serializable]
public class EmptyNode : Node<ConcreteEmptyNode>
{
	protected EmptyNode()
	{}

	public EmptyNode(Project project, string name) : base(project, name)
	{ }

	public EmptyNode(Project project, string name, string id) : base(project, name, id)
	{ }

	public override string TypeName => "bt-empty-node";

	public override ConcreteEmptyNode CreateTypedDiagramElement(RectangleF bounds)
	{
		return new ConcreteEmptyNode(this, bounds);
	}

	/// <summary>
	/// Both behaviour-type symbols are empty strings, unlike every other node type in this folder.
	/// </summary>
	public override string BehaviorTypeStartSymbol => "";

	public override string BehaviorTypeEndSymbol => "";
}
