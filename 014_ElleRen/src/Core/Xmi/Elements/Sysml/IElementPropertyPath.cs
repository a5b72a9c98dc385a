using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Holds a base element and the list of properties that forms its path.
/// </summary>
public interface IElementPropertyPath : IXmiElement
{
	IElement Base_Element { get; set; }
	List<IProperty> PropertyPath { get; set; }
}
