namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ActivityGroup as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IActivityGroup : INamedElement
{
	List<IActivityEdge> ContainedEdge { get; set; }
	List<IActivityNode> ContainedNode { get; set; }
	IActivity InActivity { get; set; }
	List<IActivityGroup> Subgroup { get; set; }
	IActivityGroup SuperGroup { get; set; }
}
