namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReadSelfAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReadSelfAction : IAction
{
	IOutputPin Result { get; set; }
}
