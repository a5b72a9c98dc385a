namespace ElleRen.Core.Filters;

public enum Operator
{
	/// <summary>
	/// None is zero, so a default operator is None.
	/// </summary>
	None = 0,

	/// <summary>
	/// Equals operator.
	/// </summary>
	Equals,

	/// <summary>
	/// Not equals operator.
	/// </summary>
	Differs,

	/// <summary>
	/// Less than operator.
	/// </summary>
	LessThan,

	/// <summary>
	/// More than operator.
	/// </summary>
	MoreThan,

	/// <summary>
	/// No less than operator.
	/// </summary>
	NoLessThan,

	/// <summary>
	/// No more than operator.
	/// </summary>
	NoMoreThan,

	/// <summary>
	/// Between operator.
	/// </summary>
	Between,

	/// <summary>
	/// Text starts with operator.
	/// </summary>
	StartsWith,

	/// <summary>
	/// Text ends with operator.
	/// </summary>
	EndsWith,

	/// <summary>
	/// Text contains operator.
	/// </summary>
	Contains,

	/// <summary>
	/// Is like operator.
	/// </summary>
	Like,

	/// <summary>
	/// Is element of (comma separated list of values) operator.
	/// </summary>
	In,

	/// <summary>
	/// Matching a Regex.
	/// </summary>
	Regex
}

/// <summary>
/// Inside ElleRen.Core.Filters, the simple name ValueType resolves to this enum, not
/// System.ValueType. Auto is zero, so an unset value type means automatic detection.
/// </summary>
public enum ValueType
{
	/// <summary>
	/// Automatically detects type.
	/// </summary>
	Auto = 0,

	/// <summary>
	/// Treats as text value.
	/// </summary>
	Text,

	/// <summary>
	/// Treats as integer value.
	/// </summary>
	Integer,

	/// <summary>
	/// Treats as decimal value.
	/// </summary>
	Decimal,

	/// <summary>
	/// Treats as date time value.
	/// </summary>
	DateTime,

	/// <summary>
	/// Treats as boolean value.
	/// </summary>
	Boolean
}
