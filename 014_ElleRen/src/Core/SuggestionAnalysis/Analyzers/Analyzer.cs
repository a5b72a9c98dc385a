using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.SuggestionAnalysis.Analyzers;

/// <summary>
/// Looks at diagram elements and suggests corrections or conventions.
/// </summary>
public abstract class Analyzer
{
	public abstract IEnumerable<AnalysisResult> Analyze(IEnumerable<IConcreteDiagramElement> items);
}
