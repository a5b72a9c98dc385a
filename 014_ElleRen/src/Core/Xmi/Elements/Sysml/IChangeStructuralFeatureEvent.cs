using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Pairs a base UML change event with a structural feature.
/// </summary>
public interface IChangeStructuralFeatureEvent : IXmiElement
{
	IChangeEvent Base_ChangeEvent { get; set; }
	IStructuralFeature StructuralFeature { get; set; }
}
