/*
 * Singleton marker for a diagram change; the private constructor makes Instance its only object.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents
{
	public sealed class DiagramChangeEvent : IStateChangingEvent
	{
		private DiagramChangeEvent()
		{ }

		public static readonly DiagramChangeEvent Instance = new DiagramChangeEvent();
	}
}
