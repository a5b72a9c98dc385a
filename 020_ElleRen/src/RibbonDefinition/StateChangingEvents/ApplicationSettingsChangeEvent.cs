/*
 * A singleton marker for an application settings change. Updaters test for it by reference, and
 * the private constructor allows only one instance.
 */
using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition.StateChangingEvents {
  public sealed class ApplicationSettingsChangeEvent : IStateChangingEvent {
    #region Singleton
    private ApplicationSettingsChangeEvent() {}
    public static readonly ApplicationSettingsChangeEvent Instance = new ApplicationSettingsChangeEvent();
    #endregion Singleton
  }
}
