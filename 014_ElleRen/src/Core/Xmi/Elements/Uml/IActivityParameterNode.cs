namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ActivityParameterNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IActivityParameterNode : IObjectNode
{
	IParameter Parameter { get; set; }
}
