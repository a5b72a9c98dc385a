using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base UML property to IXmiElement.
/// </summary>
public interface IDistributedProperty : IXmiElement
{
	IProperty Base_Property { get; set; }
}
