namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// UML ExpansionNode as read from and written to XMI; the members are those that its classes hold.
/// </summary>
public interface IExpansionNode : IObjectNode
{
	IExpansionRegion RegionAsInput { get; set; }
	IExpansionRegion RegionAsOutput { get; set; }
}
