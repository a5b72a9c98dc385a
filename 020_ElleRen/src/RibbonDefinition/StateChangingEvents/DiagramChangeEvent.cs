/*
 * A singleton marker for a diagram change. Updaters match it by reference in their ListeningEvents
 * sets.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents {
  public sealed class DiagramChangeEvent : IStateChangingEvent {
    #region Singleton
    private DiagramChangeEvent() {}
    public static readonly DiagramChangeEvent Instance = new DiagramChangeEvent();
    #endregion Singleton
  }
}
