/*
 * A singleton marker for a change of text selection. Updaters match it by reference through the
 * single Instance.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents {
  public sealed class TextSelectionChangeEvent : IStateChangingEvent {
    #region Singleton
    private TextSelectionChangeEvent() {}
    public static readonly TextSelectionChangeEvent Instance = new TextSelectionChangeEvent();
    #endregion Singleton
  }
}
