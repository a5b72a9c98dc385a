namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LiteralString as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILiteralString : ILiteralSpecification
{
	string Value { get; set; }
}
