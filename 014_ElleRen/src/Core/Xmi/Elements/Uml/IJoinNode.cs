namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML JoinNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IJoinNode : IControlNode
{
	bool IsCombineDuplicate { get; set; }
	IValueSpecification JoinSpec { get; set; }
}
