/*
 * Evaluates a caller-supplied predicate against a field of type T, taken from the context field or
 * from the selection, and returns false when neither holds such a field. It adds selection and
 * command-executed events to those the caller passes in.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting.Fields;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;
using System.Linq;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class FieldBoolStateUpdater<T> : UIActionStateUpdater<T, bool>
    {
        public FieldBoolStateUpdater(Func<T, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            IElementField? selectedField = null;
            if (context == null) return false;
            if (context.ContextSelection == null) return false;
            // Returns early when there is neither a context field nor any selected field, so the
            // selection is not scanned at all.
            if (context.ContextField == null && !(context.ContextSelection?.IsAnyFieldSelected ?? false)) return false;

            // Takes the first selected field that is a T; the result is null when none match or
            // when Fields is null.
            selectedField = context.ContextSelection.Fields?.FirstOrDefault(x => x is T);

            var contextField = context.ContextField;
            // A context field of another type is dropped, so a matching selected field can still
            // be used.
            if (contextField is not T) contextField = null;
            if (contextField == null && selectedField == null) return false;

            // The context field takes precedence: when both a T context field and a matching
            // selected field exist, the predicate sees the context field.
            return CheckFunc((T)(contextField ?? selectedField)!);
        }
    }
}
