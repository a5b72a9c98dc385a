using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base classifier to IXmiElement.
/// </summary>
public interface IPropertySpecificType : IXmiElement
{
	IClassifier Base_Classifier { get; set; }
}
