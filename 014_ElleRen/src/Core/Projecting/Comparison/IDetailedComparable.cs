/*
 * Contract for items that compare themselves with another object and return a partial result,
 * identified by a key and a name.
 */
namespace ElleRen.Core.Projecting.Comparison;

public interface IDetailedComparable
{
    object ComparableItemKey { get; }
    string Name { get; }
    PartialComparisonResult Compare(object other);
}
