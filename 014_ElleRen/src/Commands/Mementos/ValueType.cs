/*
 * Numbers the kinds of stored value; Documentation, at 1, is the only one.
 */
namespace ElleRen.Commands.Mementos
{
	public enum ValueType
	{
		Documentation = 1
	}
}
