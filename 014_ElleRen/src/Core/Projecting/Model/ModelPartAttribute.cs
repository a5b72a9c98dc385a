using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Projecting.Model;

/// <summary>
/// Marks a property of a model element that the element property pages show and edit; the
/// members say how.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public class ModelPartAttribute : Attribute
{
	/// <summary>
	/// The caption; null shows the property name.
	/// </summary>
	public string Name { get; set; }

	public int Priority { get; set; }

	public bool IsReadOnly { get; set; }

	public bool IsSystemProperty { get; set; }

	public bool HasCustomEditor { get; set; }

	public bool ExcludeFromDetailOverview { get; set; }

	public bool IncludePropertyHierarchy { get; set; }

	public bool IsMultiLineString { get; set; }

	public bool IsOwnedValue { get; set; }

	public bool HideIfNull { get; set; }

	/// <summary>
	/// Name of the property that holds the reference this value names.
	/// </summary>
	public string ReferenceField { get; set; }

	/// <summary>
	/// Name of the property edited in place of this reference, by name.
	/// </summary>
	public string NameInsteadOfReferenceField { get; set; }

	/// <summary>
	/// Names of the owner's methods that give the possible values, the possible referenced items
	/// and a filter of them, and that tell whether the field is shown.
	/// </summary>
	public string PossibleValuesEnumerator { get; set; }

	public string PossibleReferenceItemsEnumerator { get; set; }

	public string PossibleValuesFilter { get; set; }

	public string IsAvailableEvaluator { get; set; }

	/// <summary>
	/// The type of a new element created from the editor; null takes the property's type.
	/// </summary>
	public Type NewInstanceType { get; set; }

	/// <summary>
	/// Only items with this stereotype are offered.
	/// </summary>
	public Stereotype StereotypeRestriction { get; set; }

	public ModelPartValueKind ValueKind { get; set; }

	public long MinimumValue { get; set; } = long.MinValue;

	public long MaximumValue { get; set; } = long.MaxValue;

	public int DecimalPlaces { get; set; }
}
