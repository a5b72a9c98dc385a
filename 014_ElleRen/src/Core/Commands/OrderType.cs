/*
 * Names the z-order moves: to front or back, one step, or above an index.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public enum OrderType
	{
		BringToFront,
		BringToBack,
		ForwardOne,
		BackOne,
		MoveAboveIndex
	}
}
