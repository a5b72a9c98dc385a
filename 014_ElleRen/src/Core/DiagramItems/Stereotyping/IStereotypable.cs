/*
 * Declares the contract for project items that carry stereotypes. Each stereotype is held both as
 * a Stereotype definition and as a StereotypeInstance, and the contract covers adding, inserting,
 * removing, replacing, clearing and querying them.
 */
using System.Collections.Generic;

using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.Stereotyping;

public interface IStereotypable: IIdentifiableProjectItem
{
	IReadOnlyList<Stereotype> Stereotypes { get; }
	IReadOnlyList<StereotypeInstance> StereotypeInstances { get; }

	/// <summary>
	/// Most operations come in pairs. The overload taking a StereotypeInstance returns a bool, and
	/// the overload taking a Stereotype returns a StereotypeInstance.
	/// </summary>
	bool AddStereotype(StereotypeInstance instance);
	StereotypeInstance AddStereotype(Stereotype stereotype);
	List<StereotypeInstance> AddStereotypes(IEnumerable<Stereotype> stereotypes);
	bool InsertStereotype(int index, StereotypeInstance instance);
	StereotypeInstance InsertStereotype(int index, Stereotype stereotype);
	void RemoveStereotype(Stereotype stereotype);
	void RemoveStereotypeInstance(StereotypeInstance stereotype);
	List<StereotypeInstance> SetStereotypes(IEnumerable<Stereotype> stereotypes);
	void SetStereotypeInstances(IEnumerable<StereotypeInstance> stereotypes);
	void ClearStereotypes();

	/// <summary>
	/// withDefaultInstance defaults to false, so a call passing only the stereotype takes the plain
	/// check.
	/// </summary>
	bool ContainsStereotype(Stereotype stereotype, bool withDefinedInstance = false);
	bool ContainsStereotypeWithName(string name);
	bool ContainsStereotypeInstance(StereotypeInstance stereotype);
	bool ContainsStereotypeInstance<T>() where T: StereotypeInstance;
}
