using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Links a base UML property to a principal element.
/// </summary>
public interface IAdjunctProperty : IXmiElement
{
	IProperty Base_Property { get; set; }
	IElement Principal { get; set; }
}
