namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Comment as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IComment : IElement
{
	List<IRedefinableElement> AnnotatedElement { get; set; }
	string Body { get; set; }
}
