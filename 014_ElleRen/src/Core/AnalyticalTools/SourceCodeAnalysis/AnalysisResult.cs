/*
 * Top-level container: a list of analyzed units, each of which may nest further sub-units.
 */
using System.Collections.Generic;

namespace ElleRen.Core.AnalyticalTools.SourceCodeAnalysis
{
	public class AnalysisResult
    {
        public List<AnalyzedUnit> Units { get; set; } = new List<AnalyzedUnit>();
    }
}
