namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML InteractionConstraint as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IInteractionConstraint : IConstraint
{
	IValueSpecification Maxint { get; set; }
	IValueSpecification Minint { get; set; }
}
