namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Continuation as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IContinuation : IInteractionFragment
{
	bool Setting { get; set; }
}
