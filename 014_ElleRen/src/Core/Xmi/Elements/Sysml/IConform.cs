using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Adds only a base UML generalization to IXmiElement.
/// </summary>
public interface IConform : IXmiElement
{
	IGeneralization Base_Generalization { get; set; }
}
