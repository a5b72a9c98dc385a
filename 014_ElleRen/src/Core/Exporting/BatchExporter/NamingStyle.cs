namespace ElleRen.Core.Exporting.BatchExporter;

/// <summary>
/// Original is zero, so an unset style leaves names as they are.
/// </summary>
public enum NamingStyle
{
	/// <summary>
	/// No changes required, use as is.
	/// </summary>
	Original,
	LowerCase,
	UpperCase,
	CamelCase,
	PascalCase,
	Underscored,
	Hyphened,

	// The names the batch export settings give to the styles above
	Lower = LowerCase,
	Upper = UpperCase,
	Camel = CamelCase,
	Pascal = PascalCase
}
