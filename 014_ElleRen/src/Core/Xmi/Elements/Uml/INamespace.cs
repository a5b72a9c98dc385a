namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Namespace as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface INamespace : INamedElement
{
	List<IElementImport> ElementImport { get; set; }
	List<IPackageableElement> ImportedMember { get; set; }
	List<INamedElement> Member { get; set; }
	List<INamedElement> OwnedMember { get; set; }
	List<IConstraint> OwnedRule { get; set; }
	List<IPackageImport> PackageImport { get; set; }
}
