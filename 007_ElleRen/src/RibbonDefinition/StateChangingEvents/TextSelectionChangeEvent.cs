/*
 * Singleton marker for a text-selection change; the private constructor makes Instance its only
 * object.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents
{
	public sealed class TextSelectionChangeEvent : IStateChangingEvent
	{
		private TextSelectionChangeEvent()
		{ }

		public static readonly TextSelectionChangeEvent Instance = new TextSelectionChangeEvent();
	}
}
