/*
 * Declares a SysML usage. It carries modifier flags, a feature direction, lower and upper bounds
 * given both as strings and as usages, UmlType definitions, subsetting and redefinition links, and
 * a value that may be flagged initial or default or point at another project item.
 */
using System.Collections.ObjectModel;

using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems.SysML2.Interfaces;

public interface ISysMLUsage: ISysMLElement
{
	#region Public Properties

	bool IsReference { get; set; }

	bool IsVariation { get; set; }

	bool IsVariant { get; set; }

	bool IsAbstract { get; set; }

	bool IsNonUnique { get; set; }

	bool IsOrdered { get; set; }

	bool IsReadOnly { get; set; }

	bool IsDerived { get; set; }

	bool IsEnd { get; set; }

	SysMLFeatureDirection FeatureDirection { get; set; }

	string LowerBound { get; set; }

	string UpperBound { get; set; }

	/// <summary>
	/// Definitions is settable as a whole collection, while AddType, RemoveType and SetTypes take
	/// UmlType arguments one at a time or as a sequence.
	/// </summary>
	ReadOnlyCollection<UmlType> Definitions { get; set; }

	ReadOnlyCollection<ISysMLUsage> Subsettings { get; set; }

	ReadOnlyCollection<ISysMLUsage> Redefinitions { get; set; }
	ISysMLUsage UpperBoundUsage { get; set; }

	ISysMLUsage LowerBoundUsage { get; set; }

	string Value { get; set; }

	bool IsInitialValue { get; set; }

	bool IsDefaultValue { get; set; }

	IIdentifiableProjectItem ValueReference { get; set; }

	#endregion Public Properties

	#region Public Methods

	void AddType(UmlType type);

	/// <summary>
	/// Has the same signature as ISysMLDefinition.GetNameCompartmentDefinition, taking an alias and
	/// returning text.
	/// </summary>
	string GetNameCompartmentDefinition(string alias);

	/// <summary>
	/// Returns a List of project items, the same type ValueReference holds.
	/// </summary>
	System.Collections.Generic.List<IIdentifiableProjectItem> GetPossibleDefaultValues();
	void RemoveType(UmlType type);

	void SetTypes(System.Collections.Generic.IEnumerable<UmlType> types);

	#endregion Public Methods
}
