/*
 * Hands the whole command processor to the check, so the check reads whatever it needs from it.
 * The state is recomputed on selection change and on context change.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System;

    internal class GeneralBoolStateUpdater : UIActionStateUpdater<ApplicationCommandProcessor, bool> {
        public GeneralBoolStateUpdater(Func<ApplicationCommandProcessor, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(ContextChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // There is no null test here, so the context reaches the check exactly as received.
            return CheckFunc(context);
        }
    }
}
