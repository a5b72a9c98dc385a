namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML LiteralUnlimitedNatural as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface ILiteralUnlimitedNatural : ILiteralSpecification
{
	Nullable<int> Value { get; set; }
}
