/*
 * Feeds a caller-supplied predicate the context field as an IElementField, ignoring the
 * selection's fields, and reacts to selection and command-executed events.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.Fields;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class FieldBoolStateUpdater : UIActionStateUpdater<IElementField, bool>
    {
        public FieldBoolStateUpdater(Func<IElementField, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            // A missing processor or context field yields false without calling the predicate, so
            // the predicate never receives null.
            if (context == null || context.ContextField == null) return false;

            return CheckFunc(context.ContextField);
        }
    }
}
