using System.ComponentModel;

namespace ElleRen.Core.DiagramItems.Uml;

/// <summary>
/// Which attributes a UML element shows. Description is the text shown to the user.
/// </summary>
public enum AttributeSetType
{
	/// <summary>
	/// Display explicitly defined attributes only.
	/// </summary>
	[Description("Display all explicitly defined attributes.")]
	ExplicitlyDefinedAttributes,

	/// <summary>
	/// Display all attributes.
	/// </summary>
	[Description("Display all attributes.")]
	AllAttributes,

	/// <summary>
	/// Inherited attributes.
	/// </summary>
	[Description("Display all inherited attributes.")]
	InheritedAttributes,

	/// <summary>
	/// Association attributes.
	/// </summary>
	[Description("Display all association attributes.")]
	AssociationAttributes
}
