namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ObjectFlow as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IObjectFlow : IActivityEdge
{
	bool IsMulticast { get; set; }
	bool IsMultireceive { get; set; }
	IBehavior Selection { get; set; }
	IBehavior Transformation { get; set; }
}
