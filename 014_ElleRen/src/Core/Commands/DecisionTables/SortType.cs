/*
 * Sort directions for decision tables; Ascending is zero, so it is the default.
 */
namespace ElleRen.Core.Commands.DecisionTables
{
    public enum SortType
    {
        Ascending = 0,
        Descending = 1,
    }
}
