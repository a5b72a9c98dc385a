namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Manifestation as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IManifestation : IAbstraction
{
	IPackageableElement UtilizedElement { get; set; }
}
