namespace ElleRen.Core.Projecting.Comparison;

/// <summary>
/// Marks a property that project comparison compares and merges.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true)]
public class ComparableAttribute : Attribute
{
	/// <summary>
	/// The value refers to another project item, which is compared by identity, not by content.
	/// </summary>
	public bool IsReference { get; set; }

	/// <summary>
	/// Name of the owner's method that applies a merged value, where the property has no setter
	/// that can.
	/// </summary>
	public string SetMethod { get; set; }

	/// <summary>
	/// The differences of the items in the value are merged into one result.
	/// </summary>
	public bool MergeResults { get; set; }

	/// <summary>
	/// The value summarises the item in a comparison overview.
	/// </summary>
	public bool IsSummary { get; set; }
}
