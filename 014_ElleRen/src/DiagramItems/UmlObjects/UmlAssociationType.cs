/*
 * Association kinds with fixed values: plain association, aggregation, composition.
 */
namespace ElleRen.DiagramItems.UmlObjects
{
	public enum UmlAssociationType
	{
		Association = 0,
		Aggregation = 1,
		Composition = 2
	}
}
