/*
 * Produces a text value from the processor's ContextProject through a caller-supplied function,
 * refreshing after executed commands plus any extra events given.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class ProjectStringStateUpdater : UIActionStateUpdater<Project, string?>
    {
        public ProjectStringStateUpdater(Func<Project, string?> checkFunc, params IStateChangingEvent[] additionalEvents) : base(checkFunc, additionalEvents)
        {
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override string GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor? context)
        {
            // With no project the result is the empty string, and the function is not called.
            if (context.ContextProject == null) return "";

            return CheckFunc(context.ContextProject);
        }
    }
}
