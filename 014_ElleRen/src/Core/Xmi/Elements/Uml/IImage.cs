namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML Image as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IImage : IElement
{
	string Content { get; set; }
	string Format { get; set; }
	string Location { get; set; }
}
