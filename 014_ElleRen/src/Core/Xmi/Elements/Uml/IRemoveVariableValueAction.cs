namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML RemoveVariableValueAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IRemoveVariableValueAction : IWriteVariableAction
{
	bool IsRemoveDuplicates { get; set; }
	IInputPin RemoveAt { get; set; }
}
