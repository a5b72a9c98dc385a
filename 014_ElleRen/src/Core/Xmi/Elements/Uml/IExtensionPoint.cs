namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExtensionPoint as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExtensionPoint : IRedefinableElement
{
	IUseCase UseCase { get; set; }
}
