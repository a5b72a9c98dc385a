namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LiteralInteger as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILiteralInteger : ILiteralSpecification
{
	int Value { get; set; }
}
