using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines a refine path relationship that adds a base UML abstraction.
/// </summary>
public interface IRefine : IDirectedRelationshipPropertyPath
{
	IAbstraction Base_Abstraction { get; set; }
}
