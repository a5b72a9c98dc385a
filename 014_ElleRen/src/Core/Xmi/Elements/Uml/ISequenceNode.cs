namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML SequenceNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ISequenceNode : IStructuredActivityNode
{
	List<IExecutableNode> ExecutableNode { get; set; }
}
