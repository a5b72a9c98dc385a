namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LiteralBoolean as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILiteralBoolean : ILiteralSpecification
{
	bool Value { get; set; }
}
