namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DurationInterval as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDurationInterval : IInterval
{
	new IDuration Max { get; set; }
	new IDuration Min { get; set; }
}
