/*
 * Runs a boolean check against the project in the command context and recomputes it after each
 * executed command. Without a project, the state is false and the check is not called.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System;

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class ProjectBoolStateUpdater : UIActionStateUpdater<Project, bool> {
        public ProjectBoolStateUpdater(Func<Project, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            // Only CommandExecutedChangeEvent is added here; any other events come from the
            // caller's additionalEvents.
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            if (context.ContextProject == null)
                return false;
            return CheckFunc(context.ContextProject);
        }
    }
}
