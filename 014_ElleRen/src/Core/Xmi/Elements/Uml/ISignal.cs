namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Signal as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ISignal : IClassifier
{
	List<IProperty> OwnedAttribute { get; set; }
}
