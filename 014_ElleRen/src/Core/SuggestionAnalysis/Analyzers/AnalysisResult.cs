using ElleRen.Core.Projecting;

namespace ElleRen.Core.SuggestionAnalysis.Analyzers;

/// <summary>
/// One suggestion of an analyzer about one diagram element.
/// </summary>
public class AnalysisResult
{
	public AnalysisResultType Type { get; }

	public IConcreteDiagramElement Element { get; }

	public string Message { get; }

	public AnalysisResult(AnalysisResultType type, IConcreteDiagramElement element, string message)
	{
		Type = type;
		Element = element;
		Message = message;
	}

	public override string ToString()
	{
		return Message;
	}
}
