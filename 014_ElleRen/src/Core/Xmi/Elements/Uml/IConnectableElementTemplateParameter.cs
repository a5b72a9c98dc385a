namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ConnectableElementTemplateParameter as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IConnectableElementTemplateParameter : ITemplateParameter
{
	new IConnectableElement ParameteredElement { get; set; }
}
