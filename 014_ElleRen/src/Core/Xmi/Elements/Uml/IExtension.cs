namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Extension as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExtension : IAssociation
{
	bool IsRequired { get; set; }
	IClass Metaclass { get; set; }
	new IExtensionEnd OwnedEnd { get; set; }
}
