/*
 * Minimal contract for a named item with a read-only unique id.
 */
namespace ElleRen.DiagramItems
{
	public interface IClassifier
	{
		string Uid { get; }
		string Name { get; set; }
	}
}
