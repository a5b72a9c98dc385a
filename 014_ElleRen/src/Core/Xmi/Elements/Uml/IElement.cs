namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Element as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IElement : IXmiElement
{
	List<IComment> OwnedComment { get; set; }
	List<IRedefinableElement> OwnedElement { get; set; }
	IRedefinableElement Owner { get; set; }
}
