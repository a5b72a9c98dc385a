namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LiteralReal as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILiteralReal : ILiteralSpecification
{
	float Value { get; set; }
}
