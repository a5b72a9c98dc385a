/*
 * Near, centre or far alignment; values start at 1, so zero has no name.
 */
namespace ElleRen.Core.CustomDiagramming
{
    public enum Alignment
    {
        Near = 1,
        Center = 2,
        Far = 3
    }
}
