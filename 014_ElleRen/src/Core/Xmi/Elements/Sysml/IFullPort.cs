using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base UML port to IXmiElement.
/// </summary>
public interface IFullPort : IXmiElement
{
	IPort Base_Port { get; set; }
}
