namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML GeneralOrdering as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IGeneralOrdering : INamedElement
{
	IOccurrenceSpecification After { get; set; }
	IOccurrenceSpecification Before { get; set; }
}
