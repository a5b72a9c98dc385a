/*
 * Runs a predicate on the model element behind the selected diagram element when that model
 * element is a T, and returns false otherwise; it refreshes on selection and command-executed
 * events.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class ModelElementBoolStateUpdater<T> : UIActionStateUpdater<T, bool>
    {
        public ModelElementBoolStateUpdater(Func<T, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            // The 'is not T' test also rejects a null model element, because null never matches a
            // type pattern, so the cast below cannot fail.
            if (context.ContextSelection == null ||context.ContextSelection.Element == null || context.ContextSelection.Element.ModelElement is not T) return false;

            return CheckFunc((T)context.ContextSelection.Element.ModelElement);
        }
    }
}
