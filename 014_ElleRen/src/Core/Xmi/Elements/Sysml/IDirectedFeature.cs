using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds a base feature and a feature direction to IXmiElement.
/// </summary>
public interface IDirectedFeature : IXmiElement
{
	IFeature Base_Feature { get; set; }
	FeatureDirection FeatureDirection { get; set; }
}
