namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML DestroyObjectAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IDestroyObjectAction : IAction
{
	bool IsDestroyLinks { get; set; }
	bool IsDestroyOwnedObjects { get; set; }
	IInputPin Target { get; set; }
}
