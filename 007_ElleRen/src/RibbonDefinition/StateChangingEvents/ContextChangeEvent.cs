/*
 * Singleton marker for a context change; the private constructor makes Instance its only object.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents
{
	public sealed class ContextChangeEvent : IStateChangingEvent
	{
		private ContextChangeEvent()
		{ }

		public static readonly ContextChangeEvent Instance = new ContextChangeEvent();
	}
}
