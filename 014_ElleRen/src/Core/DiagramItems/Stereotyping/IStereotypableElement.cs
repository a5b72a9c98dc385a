/*
 * Extends the stereotype contract to change-trackable elements. These elements also expose their
 * stereotypes as StereotypeField objects, through two read-only field lists and field-returning
 * add, insert and remove operations.
 */
using System.Collections.Generic;

using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.DiagramItems.Stereotyping;

public interface IStereotypableElement: IChangeTrackable, IStereotypable
{
	IReadOnlyList<StereotypeField> StereotypeFields { get; }
	IReadOnlyList<StereotypeField> AppliedStereotypeFields { get; }

	/// <summary>
	/// This overload has the same parameter as IStereotypable.AddStereotype(Stereotype) but returns
	/// StereotypeField. C# cannot overload by return type, so an implementing class must implement
	/// at least one of the two explicitly.
	/// </summary>
	StereotypeField AddStereotype(Stereotype stereotype);
	StereotypeField AddStereotype(StereotypeInstance stereotype);
	StereotypeField AddStereotype(StereotypeField stereotype);
	StereotypeField InsertStereotype(int index, Stereotype stereotype);
	StereotypeField InsertStereotype(int index, StereotypeInstance stereotype);
	void RemoveStereotype(StereotypeField stereotype);
	/// <summary>
	/// The same clash arises with IStereotypable.RemoveStereotype(Stereotype), which returns void.
	/// </summary>
	StereotypeField RemoveStereotype(Stereotype stereotype);
	void SetStereotypeFields(IEnumerable<StereotypeField> stereotypes);
}
