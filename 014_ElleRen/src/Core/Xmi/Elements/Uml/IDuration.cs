namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Duration as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDuration : IValueSpecification
{
	IValueSpecification Expr { get; set; }
	List<IObservation> Observation { get; set; }
}
