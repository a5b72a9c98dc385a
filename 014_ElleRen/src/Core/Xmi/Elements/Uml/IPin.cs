namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Pin as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IPin : IObjectNode, IMultiplicityElement
{
	bool IsControl { get; set; }
}
