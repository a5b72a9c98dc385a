/*
 * Builds a string ribbon state from the project in the command context and recomputes it after
 * each executed command. Without a project, the state is an empty string and the check is not
 * called.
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
    internal class ProjectStringStateUpdater : UIActionStateUpdater<Project, string> {
        public ProjectStringStateUpdater(Func<Project, string> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override string GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // An empty string, not null, stands for a missing project.
            if (context.ContextProject == null)
                return "";
            return CheckFunc(context.ContextProject);
        }
    }
}
