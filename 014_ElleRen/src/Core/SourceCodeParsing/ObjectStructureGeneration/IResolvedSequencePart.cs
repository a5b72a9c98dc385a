/*
 * Requires every implementing part to have a settable ResolvedSequenceGroup Parent.
 */
namespace ElleRen.Core.SourceCodeParsing.ObjectStructureGeneration;

public interface IResolvedSequencePart
{
	ResolvedSequenceGroup Parent { get; set; }
}
