/*
 * Runs a caller-supplied predicate on the processor's ContextProject and returns false when that
 * is null; it refreshes after commands execute, and selection changes are not listed.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class ProjectBoolStateUpdater : UIActionStateUpdater<Project, bool>
    {
        public ProjectBoolStateUpdater(Func<Project, bool> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            // A null ContextProject short-circuits to false, so the predicate only ever receives a
            // project.
            if (context.ContextProject == null) return false;

            return CheckFunc(context.ContextProject);
        }
    }
}
