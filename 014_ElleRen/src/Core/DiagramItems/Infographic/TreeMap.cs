/*
 * Declares a public class holding no state and having only an empty constructor.
 */
namespace ElleRen.Core.DiagramItems.Infographic
{
	public class TreeMap
	{
		public TreeMap()
		{
		}
	}
}
