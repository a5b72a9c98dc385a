/*
 * Runs a boolean check against the main application form taken from the command context. The state
 * is recomputed when application settings change. DisplayedSidebarStateUpdater builds on this
 * class with a fixed sidebar check.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using System;
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.RibbonDefinition.StateChangingEvents;

    internal class MainFormBoolStateUpdater : UIActionStateUpdater<IMainForm, bool> {
        public MainFormBoolStateUpdater(Func<IMainForm, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(ApplicationSettingsChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T, TResult&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // The form is passed without a null test, so a null form reaches the check as it is.
            return CheckFunc(context.MainApplicationForm);
        }
    }
}
