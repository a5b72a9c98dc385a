using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a trace path relationship that adds a base UML abstraction.
/// </summary>
public interface ITrace : IDirectedRelationshipPropertyPath
{
	IAbstraction Base_Abstraction { get; set; }
}
