namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML EnumerationLiteral as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IEnumerationLiteral : IInstanceSpecification
{
	new IEnumeration Classifier { get; set; }
	IEnumeration Enumeration { get; set; }
}
