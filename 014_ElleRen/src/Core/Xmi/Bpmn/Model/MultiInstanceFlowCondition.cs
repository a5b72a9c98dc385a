/*
 * Lists multi-instance flow conditions: None by default, One, All or Complex.
 */
namespace ElleRen.Core.Xmi.Bpmn.Model;

public enum MultiInstanceFlowCondition
{
	None,
	One,
	All,
	Complex
}
