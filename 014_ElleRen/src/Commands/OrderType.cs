/*
 * Ways to change an item's stacking order: to either end, or one step.
 */
namespace ElleRen.Commands
{
	public enum OrderType
	{
		BringToFront, BringToBack, ForwardOne, BackOne
	}
}
