namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Dependency as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDependency : IPackageableElement, IDirectedRelationship
{
	List<INamedElement> Client { get; set; }
	List<INamedElement> Supplier { get; set; }
}
