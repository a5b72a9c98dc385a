using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a control operator that references both a base behavior and a base operation.
/// </summary>
public interface IControlOperator : IXmiElement
{
	IBehavior Base_Behavior { get; set; }
	IOperation Base_Operation { get; set; }
}
