/*
 * Sort directions for matrices; Ascending is zero, so it is the default value.
 */
namespace ElleRen.Core.Commands.Matrices
{
    public enum SortType
    {
        Ascending = 0,
        Descending = 1,
    }
}
