/*
 * Reads a boolean ribbon state from the application's saved settings and recomputes it when those
 * settings change.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Properties;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System;

    internal class ApplicationSettingBoolStateUpdater : UIActionStateUpdater<Settings, bool> {
        public ApplicationSettingBoolStateUpdater(Func<Settings, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            // ApplicationSettingsChangeEvent is added to ListeningEvents alongside any
            // additionalEvents handed to the base constructor.
            ListeningEvents.Add(ApplicationSettingsChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // Both the event and the processor context are ignored, and the check always receives
            // Settings.Default.
            return CheckFunc(Settings.Default);
        }
    }
}
