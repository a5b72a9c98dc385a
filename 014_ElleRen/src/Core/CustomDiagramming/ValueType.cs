/*
 * Whether a value is absolute or relative; zero has no name.
 */
namespace ElleRen.Core.CustomDiagramming
{
	public enum ValueType
	{
        Absolute = 1,
        Relative = 2,
	}
}
