using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base IAcceptEventAction to IXmiElement.
/// </summary>
public interface IAcceptChangeStructuralFeatureEventAction : IXmiElement
{
	IAcceptEventAction Base_AcceptEventAction { get; set; }
}
