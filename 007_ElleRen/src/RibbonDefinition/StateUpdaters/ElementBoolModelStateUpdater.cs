/*
 * Evaluates a caller-supplied check on the model element behind the current selection, refreshed
 * on selection and executed-command events.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class ElementBoolModelStateUpdater : UIActionStateUpdater<IModelElement, bool>
    {
        public ElementBoolModelStateUpdater(Func<IModelElement, bool> checkFunc, params GarreTix.Ribbon.RibbonControl.IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            this.ListeningEvents.Add(SelectionChangeEvent.Instance);
            this.ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
        {
            // A null context, a null selection or a selection without a model element all give
            // false, so the check function never sees null.
            if (context?.ContextSelection == null) return false;
            var modelElement = context?.ContextSelection?.ModelElement;
            if (modelElement == null) return false;
            return this.CheckFunc(modelElement);
        }
    }

}
