namespace ElleRen.Core.SuggestionAnalysis.Analyzers;

/// <summary>
/// Describes the purpose of the analysis
/// </summary>
public enum AnalysisResultType
{
	/// <summary>
	/// The analysis checks for corrections, naming conventions or design patterns.
	/// </summary>
	Correction,
	NamingConvention,
	DesignPatterns
}
