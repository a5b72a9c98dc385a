namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML AddVariableValueAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IAddVariableValueAction : IWriteVariableAction
{
	IInputPin InsertAt { get; set; }
	bool IsReplaceAll { get; set; }
}
