namespace ElleRen.Core.Projecting.Comparison;

/// <summary>
/// Marks the property whose value identifies an item when two versions of a project are
/// compared, so that the item is matched by it.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public class ComparisonKeyAttribute : Attribute
{
}
