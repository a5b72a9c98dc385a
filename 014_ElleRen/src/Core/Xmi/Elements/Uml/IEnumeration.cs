namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Enumeration as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IEnumeration : IDataType
{
	List<IEnumerationLiteral> OwnedLiteral { get; set; }
}
