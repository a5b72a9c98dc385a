namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Model as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IModel : IPackage
{
	string Viewpoint { get; set; }
}
