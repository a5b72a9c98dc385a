/*
 * Names the selectable output kinds, each fixed to an integer code.
 */
namespace ElleRen.Generating
{
    public enum GeneratedOutputType : int
    {
        CSharp          = 0,
        Java            = 1,
        VbNet           = 2,
        SqlDataDefinition  = 3
    }
}
