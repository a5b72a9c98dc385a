namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ConnectableElement as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IConnectableElement : ITypedElement, IParameterableElement
{
	List<IConnectorEnd> End { get; set; }
	new IConnectableElementTemplateParameter TemplateParameter { get; set; }
}
