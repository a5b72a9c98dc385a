namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML MultiplicityElement as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IMultiplicityElement : IElement
{
	bool IsOrdered { get; set; }
	bool IsUnique { get; set; }
	int Lower { get; set; }
	IValueSpecification LowerValue { get; set; }
	int? Upper { get; set; }
	IValueSpecification UpperValue { get; set; }
}
