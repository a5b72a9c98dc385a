namespace ElleRen.Core.Xmi;

/// <summary>
/// Helper of the XMI element loaders.
/// </summary>
internal static class XmiExtensions
{
	/// <summary>
	/// Applies action to item and returns item, so that an element can be built and loaded in one
	/// expression.
	/// </summary>
	public static T Tee<T>(this T item, Action<T> action)
	{
		action(item);
		return item;
	}
}
