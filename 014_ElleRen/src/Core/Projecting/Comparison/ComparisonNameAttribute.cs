namespace ElleRen.Core.Projecting.Comparison;

/// <summary>
/// Marks the property whose value names an item in the results of a project comparison.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public class ComparisonNameAttribute : Attribute
{
}
