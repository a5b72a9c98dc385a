/*
 * Singleton marker for an application-settings change; the private constructor makes Instance its
 * only object.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents
{
	public sealed class ApplicationSettingsChangeEvent : IStateChangingEvent
	{
		private ApplicationSettingsChangeEvent()
		{ }

		public static readonly ApplicationSettingsChangeEvent Instance = new ApplicationSettingsChangeEvent();
	}
}
