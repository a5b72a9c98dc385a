namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML OccurrenceSpecification as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IOccurrenceSpecification : IInteractionFragment
{
	new ILifeline Covered { get; set; }
	List<IGeneralOrdering> ToAfter { get; set; }
	List<IGeneralOrdering> ToBefore { get; set; }
}
