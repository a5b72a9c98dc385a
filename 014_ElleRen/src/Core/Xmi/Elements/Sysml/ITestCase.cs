using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a test case that references a base behavior and a base operation.
/// </summary>
public interface ITestCase : IXmiElement
{
	IBehavior Base_Behavior { get; set; }
	IOperation Base_Operation { get; set; }
}
