using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.Uml;

/// <summary>
/// Which fields a UML element shows.
/// </summary>
public enum FieldSetType
{
	/// <summary>
	/// Explicitly defined fields only.
	/// </summary>
	[Description("Display all fields.")]
	ExplicitlyDefinedFields,

	/// <summary>
	/// All fields.
	/// </summary>
	[Description("Display all fields.")]
	AllFields
}
