/*
 * Reports a boolean ribbon state computed from the application's default Settings.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class ApplicationSettingBoolStateUpdater : UIActionStateUpdater<Settings, bool>
    {
        public ApplicationSettingBoolStateUpdater(Func<Settings, bool> checkFunc, params GarreTix.Ribbon.RibbonControl.IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            // Added to whatever events the caller passed, so the state is refreshed when
            // application settings change.
            this.ListeningEvents.Add(ApplicationSettingsChangeEvent.Instance);
        }

        public override bool GetState(GarreTix.Ribbon.RibbonControl.IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
        {
            // Always evaluates against Settings.Default; the change event and the command context
            // are not used.
            return this.CheckFunc(Settings.Default);
        }
    }

}
