/*
 * A singleton marker raised after a command executes. Updaters match it by reference, since only
 * Instance exists.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents {
  public sealed class CommandExecutedChangeEvent : IStateChangingEvent {
    #region Singleton
    private CommandExecutedChangeEvent() {}
    public static readonly CommandExecutedChangeEvent Instance = new CommandExecutedChangeEvent();
    #endregion Singleton
  }
}
