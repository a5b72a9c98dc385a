using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base named element to IXmiElement.
/// </summary>
public interface IAllocated : IXmiElement
{
	INamedElement Base_NamedElement { get; set; }
}
