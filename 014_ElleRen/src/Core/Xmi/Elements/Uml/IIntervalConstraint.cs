namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML IntervalConstraint as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IIntervalConstraint : IConstraint
{
	new IInterval Specification { get; set; }
}
