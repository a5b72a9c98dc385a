namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML StateInvariant as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IStateInvariant : IInteractionFragment
{
	new ILifeline Covered { get; set; }
	IConstraint Invariant { get; set; }
}
