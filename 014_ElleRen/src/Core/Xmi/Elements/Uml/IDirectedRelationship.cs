namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DirectedRelationship as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDirectedRelationship : IRelationship
{
	List<IRedefinableElement> Source { get; set; }
	List<IRedefinableElement> Target { get; set; }
}
