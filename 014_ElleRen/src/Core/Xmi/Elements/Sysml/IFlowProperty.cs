using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a flow property over a base property, with a flow direction.
/// </summary>
public interface IFlowProperty : IXmiElement
{
	IProperty Base_Property { get; set; }
	FlowDirection Direction { get; set; }
}
