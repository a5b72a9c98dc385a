using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a flow port over a base port, with a direction and an atomic flag.
/// </summary>
public interface IFlowPort : IXmiElement
{
	IPort Base_Port { get; set; }
	FlowDirection Direction { get; set; }
	bool IsAtomic { get; set; }
}
