namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LiteralSpecification as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILiteralSpecification : IValueSpecification
{
}
