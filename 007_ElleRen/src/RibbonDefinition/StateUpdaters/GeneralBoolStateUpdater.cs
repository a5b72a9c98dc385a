/*
 * Passes the whole command processor to a caller-supplied predicate so that it can test any
 * application state; it reacts to selection and context changes plus any extra events given.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class GeneralBoolStateUpdater : UIActionStateUpdater<ApplicationCommandProcessor, bool>
    {
        public GeneralBoolStateUpdater(Func<ApplicationCommandProcessor, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(ContextChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            // The null-forgiving operator only silences the compiler warning; a null context
            // reaches the predicate unchanged.
            return CheckFunc(context!);
        }
    }
}
