/*
 * Access levels for generated members; CSharpGenerator writes Package as internal.
 */
namespace ElleRen.Generating.ObjectStructureGenerating
{
    public enum Modifiers : int
    {
        Private = 0,
        Protected = 1,
        Package = 2,
        Public = 3
    }
}
