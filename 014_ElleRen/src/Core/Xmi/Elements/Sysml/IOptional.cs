using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base UML parameter to IXmiElement.
/// </summary>
public interface IOptional : IXmiElement
{
	IParameter Base_Parameter { get; set; }
}
