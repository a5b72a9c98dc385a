namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ActivityPartition as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IActivityPartition : IActivityGroup
{
	List<IActivityEdge> Edge { get; set; }
	bool IsDimension { get; set; }
	bool IsExternal { get; set; }
	List<IActivityNode> Node { get; set; }
	IRedefinableElement Represents { get; set; }
	List<IActivityPartition> Subpartition { get; set; }
	IActivityPartition SuperPartition { get; set; }
}
