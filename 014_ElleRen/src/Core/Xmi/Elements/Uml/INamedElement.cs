namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML NamedElement as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface INamedElement : IElement
{
	List<IDependency> ClientDependency { get; set; }
	string Name { get; set; }
	IStringExpression NameExpression { get; set; }
	INamespace Namespace { get; set; }
	string QualifiedName { get; set; }
	VisibilityKind Visibility { get; set; }
}
