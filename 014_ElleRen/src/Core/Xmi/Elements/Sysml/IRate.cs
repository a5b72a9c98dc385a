using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a rate with base activity edge, object node and parameter references, and an instance
/// specification as its value.
/// </summary>
public interface IRate : IXmiElement
{
	IActivityEdge Base_ActivityEdge { get; set; }
	IObjectNode Base_ObjectNode { get; set; }
	IParameter Base_Parameter { get; set; }
	IInstanceSpecification RateValue { get; set; }
}
