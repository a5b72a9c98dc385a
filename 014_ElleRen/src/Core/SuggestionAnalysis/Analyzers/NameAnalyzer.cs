using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.SuggestionAnalysis.Analyzers;

/// <summary>
/// Checks the names of the elements: a name with spaces around it, and a name that two elements
/// of one kind share.
/// </summary>
public class NameAnalyzer : Analyzer
{
	public override IEnumerable<AnalysisResult> Analyze(IEnumerable<IConcreteDiagramElement> items)
	{
		var results = new List<AnalysisResult>();
		var elements = items.Where(x => x.ModelElement != null && !string.IsNullOrEmpty(x.ModelElement.Name)).ToList();
		foreach (IConcreteDiagramElement item in elements)
		{
			string name = item.ModelElement.Name;
			if (name != name.Trim())
				results.Add(new AnalysisResult(AnalysisResultType.Correction, item, "'" + name + "' begins or ends with a space."));
		}
		foreach (var group in elements.GroupBy(x => new { x.ModelElement.TypeName, Name = x.ModelElement.Name.Trim() }))
		{
			// Several diagram elements of one model element are one name, not a clash.
			if (group.Select(x => x.ModelElement).Distinct().Count() > 1)
				results.Add(new AnalysisResult(AnalysisResultType.NamingConvention, group.First(), "'" + group.Key.Name + "' names more than one " + group.Key.TypeName + "."));
		}
		return results;
	}
}
