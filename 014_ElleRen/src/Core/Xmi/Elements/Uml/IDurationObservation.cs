namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DurationObservation as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDurationObservation : IObservation
{
	List<INamedElement> Event { get; set; }
	List<bool> FirstEvent { get; set; }
}
