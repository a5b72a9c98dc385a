/*
 * Singleton marker for a selection change; the private constructor makes Instance its only object.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents
{
	public sealed class SelectionChangeEvent : IStateChangingEvent
	{
		private SelectionChangeEvent()
		{ }

		public static readonly SelectionChangeEvent Instance = new SelectionChangeEvent();
	}
}
