/*
 * Lists four block actions: None, Start, End and CommitBlock; None is the zero default.
 */
namespace ElleRen.Core.SourceCodeParsing.EnhancedParser.DefinitionUnits;

public enum BlockAction
{
	None,
	Start,
	End,
	CommitBlock
}
