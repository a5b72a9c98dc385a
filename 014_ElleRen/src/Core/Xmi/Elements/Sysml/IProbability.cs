using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a probability with base activity edge and parameter set references plus a value
/// specification.
/// </summary>
public interface IProbability : IXmiElement
{
	IActivityEdge Base_ActivityEdge { get; set; }
	IParameterSet Base_ParameterSet { get; set; }
	IValueSpecification ProbabilityValue { get; set; }
}
