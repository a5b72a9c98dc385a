using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base UML dependency to IXmiElement.
/// </summary>
public interface IExpose : IXmiElement
{
	IDependency Base_Dependency { get; set; }
}
