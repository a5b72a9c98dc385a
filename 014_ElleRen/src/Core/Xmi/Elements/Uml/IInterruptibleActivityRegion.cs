namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InterruptibleActivityRegion as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInterruptibleActivityRegion : IActivityGroup
{
	List<IActivityEdge> InterruptingEdge { get; set; }
	List<IActivityNode> Node { get; set; }
}
