namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Event as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IEvent : IPackageableElement
{
}
