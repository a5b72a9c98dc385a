namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ReadLinkObjectEndQualifierAction as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IReadLinkObjectEndQualifierAction : IAction
{
	IInputPin Object { get; set; }
	IProperty Qualifier { get; set; }
	IOutputPin Result { get; set; }
}
