/*
 * Tells whether a code unit opens a nesting level, closes one, or does neither.
 */
namespace ElleRen.SourceCodeParsing.DefaultParser.DefinitionParts
{
    public enum NestingType
    {
        None,
        BeginNesting,
        EndNesting
    }
}
