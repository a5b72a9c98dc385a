/*
 * A singleton marker for a context change. The private constructor keeps Instance the only object
 * to match against.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents {
  public sealed class ContextChangeEvent : IStateChangingEvent {
    #region Singleton
    private ContextChangeEvent() {}
    public static readonly ContextChangeEvent Instance = new ContextChangeEvent();
    #endregion Singleton
  }
}
