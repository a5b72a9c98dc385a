/*
 * Singleton marker for an executed command; the private constructor makes Instance its only
 * object.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents
{
	public sealed class CommandExecutedChangeEvent : IStateChangingEvent
	{
		private CommandExecutedChangeEvent()
		{ }

		public static readonly CommandExecutedChangeEvent Instance = new CommandExecutedChangeEvent();
	}
}
