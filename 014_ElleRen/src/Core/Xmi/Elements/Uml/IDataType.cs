namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DataType as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDataType : IClassifier
{
	List<IProperty> OwnedAttribute { get; set; }
	List<IOperation> OwnedOperation { get; set; }
}
