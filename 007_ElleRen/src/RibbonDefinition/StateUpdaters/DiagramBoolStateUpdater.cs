/*
 * Reports a nullable boolean state computed from the current diagram, refreshed on diagram-change
 * and executed-command events.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class DiagramBoolStateUpdater : UIActionStateUpdater<Diagram, bool?>
    {
        public DiagramBoolStateUpdater(Func<Diagram, bool?> checkFunc, params GarreTix.Ribbon.RibbonControl.IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            this.ListeningEvents.Add(DiagramChangeEvent.Instance);
            this.ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool? GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
        {
            // No diagram gives false, not null; null can only come from the check function itself.
            if (context.ContextDiagram == null) return false;
            return this.CheckFunc(context.ContextDiagram);
        }
    }

}
