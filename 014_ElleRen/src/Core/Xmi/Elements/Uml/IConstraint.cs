namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Constraint as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IConstraint : IPackageableElement
{
	List<IRedefinableElement> ConstrainedElement { get; set; }
	INamespace Context { get; set; }
	IValueSpecification Specification { get; set; }
}
