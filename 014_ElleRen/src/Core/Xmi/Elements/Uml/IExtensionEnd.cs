namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExtensionEnd as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExtensionEnd : IProperty
{
	new IStereotype Type { get; set; }
}
