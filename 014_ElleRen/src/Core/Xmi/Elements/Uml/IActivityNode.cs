namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ActivityNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IActivityNode : IRedefinableElement
{
	IActivity Activity { get; set; }
	List<IActivityGroup> InGroup { get; set; }
	List<IInterruptibleActivityRegion> InInterruptibleRegion { get; set; }
	List<IActivityPartition> InPartition { get; set; }
	IStructuredActivityNode InStructuredNode { get; set; }
	List<IActivityEdge> Incoming { get; set; }
	List<IActivityEdge> Outgoing { get; set; }
	List<IActivityNode> RedefinedNode { get; set; }
}
