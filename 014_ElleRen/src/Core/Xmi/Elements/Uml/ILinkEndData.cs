namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LinkEndData as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILinkEndData : IElement
{
	IProperty End { get; set; }
	List<IQualifierValue> Qualifier { get; set; }
	IInputPin Value { get; set; }
}
