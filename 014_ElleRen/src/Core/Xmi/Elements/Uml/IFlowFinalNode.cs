namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML FlowFinalNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IFlowFinalNode : IFinalNode
{
	new String QualifiedName { get; set; }
}
