/*
 * Sort directions for field processing; Ascending is zero, so it is the default.
 */
namespace ElleRen.Core.Commands.FieldProcessing
{
    public enum SortType
    {
        Ascending = 0,
        Descending = 1,
    }
}
