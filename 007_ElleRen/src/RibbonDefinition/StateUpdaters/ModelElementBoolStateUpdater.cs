/*
 * Hands the model element behind the selected diagram element to a predicate as IModelElement,
 * returning false when the selection, the element or the model element is null; it refreshes on
 * selection and command-executed events.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class ModelElementBoolStateUpdater : UIActionStateUpdater<IModelElement, bool>
    {
        public ModelElementBoolStateUpdater(Func<IModelElement, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            // The conditions are evaluated left to right, so each property is read only after the
            // one before it has proved non-null.
            if (context.ContextSelection == null || context.ContextSelection.Element == null || context.ContextSelection.Element.ModelElement == null) return false;

            return CheckFunc(context.ContextSelection.Element.ModelElement);
        }
    }
}
