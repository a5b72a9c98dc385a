using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Sysml;

/// <summary>
/// Defines an allocate path relationship that adds a base UML abstraction.
/// </summary>
public interface IAllocate: IDirectedRelationshipPropertyPath
{
	IAbstraction Base_Abstraction { get; set; }
}
