/*
 * A singleton marker for a selection change. Only Instance exists, so reference equality
 * identifies the event.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents {
  public sealed class SelectionChangeEvent : IStateChangingEvent {
    #region Singleton
    private SelectionChangeEvent() {}
    public static readonly SelectionChangeEvent Instance = new SelectionChangeEvent();
    #endregion Singleton
  }
}
