namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DurationConstraint as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDurationConstraint : IIntervalConstraint
{
	bool FirstEvent { get; set; }
	new IDurationInterval Specification { get; set; }
}
