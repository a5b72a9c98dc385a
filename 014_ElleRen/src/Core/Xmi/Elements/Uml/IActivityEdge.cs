namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ActivityEdge as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IActivityEdge : IRedefinableElement
{
	IActivity Activity { get; set; }
	IValueSpecification Guard { get; set; }
	List<IActivityGroup> InGroup { get; set; }
	List<IActivityPartition> InPartition { get; set; }
	IStructuredActivityNode InStructuredNode { get; set; }
	IInterruptibleActivityRegion Interrupts { get; set; }
	List<IActivityEdge> RedefinedEdge { get; set; }
	IActivityNode Source { get; set; }
	IActivityNode Target { get; set; }
	IValueSpecification Weight { get; set; }
}
