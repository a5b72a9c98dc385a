namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML RedefinableElement as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IRedefinableElement : INamedElement
{
	bool IsLeaf { get; set; }
	List<IRedefinableElement> RedefinedElement { get; set; }
	List<IClassifier> RedefinitionContext { get; set; }
}
