/*
 * Tests a caller-supplied predicate against the label of the field the canvas is hovering over,
 * not a selected item, and returns false when any link in that chain is missing.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.DiagramItems.Labels;
using ElleRen.Core.Projecting.Fields;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class LabelBoolStateUpdater : UIActionStateUpdater<ElementLabel, bool>
    {
        public LabelBoolStateUpdater(Func<ElementLabel, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            // The processor, canvas, hover field and its label are checked in that order, so the
            // first null short-circuits to false and the predicate only gets a real label.
            if (context == null || context.Canvas == null || context.Canvas.HoverField == null || context.Canvas.HoverField.ContextLabel == null) return false;

            return CheckFunc(context.Canvas.HoverField.ContextLabel);
        }
    }
}
