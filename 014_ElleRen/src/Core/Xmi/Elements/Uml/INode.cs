namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Node as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface INode : IClass, IDeploymentTarget
{
	List<INode> NestedNode { get; set; }
}
