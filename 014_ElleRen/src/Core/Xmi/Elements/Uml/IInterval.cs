namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Interval as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInterval : IValueSpecification
{
	IValueSpecification Max { get; set; }
	IValueSpecification Min { get; set; }
}
