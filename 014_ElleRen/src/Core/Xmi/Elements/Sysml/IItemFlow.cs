using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines an item flow over an information flow that names an item property.
/// </summary>
public interface IItemFlow : IXmiElement
{
	IInformationFlow Base_InformationFlow { get; set; }
	IProperty ItemProperty { get; set; }
}
