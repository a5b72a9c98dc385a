namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Relationship as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IRelationship : IElement
{
	List<IRedefinableElement> RelatedElement { get; set; }
}
