using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base object node to IXmiElement.
/// </summary>
public interface INoBuffer : IXmiElement
{
	IObjectNode Base_ObjectNode { get; set; }
}
