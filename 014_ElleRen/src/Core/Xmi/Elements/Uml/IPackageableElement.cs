namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML PackageableElement as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IPackageableElement : INamedElement, IParameterableElement
{
}
