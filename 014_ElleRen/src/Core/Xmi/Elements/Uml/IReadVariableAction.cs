namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReadVariableAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReadVariableAction : IVariableAction
{
	IOutputPin Result { get; set; }
}
