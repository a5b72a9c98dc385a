using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a SysML block over a base UML class, with an encapsulation flag.
/// </summary>
public interface IBlock : IXmiElement
{
	IClass Base_Class { get; set; }
	bool IsEncapsulated { get; set; }
}
