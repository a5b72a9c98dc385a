/*
 * Lists five sequence group kinds; Root is zero and so the default.
 */
namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

public enum SequenceGroupType
{
	Root,
	Opt,
	Alt,
	Loop,
	Operand
}
