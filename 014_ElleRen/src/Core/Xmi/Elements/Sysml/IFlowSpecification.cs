using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base UML interface to IXmiElement.
/// </summary>
public interface IFlowSpecification : IXmiElement
{
	IInterface Base_Interface { get; set; }
}
