/*
 * Evaluates a boolean check against the diagram in the current command context. The state is
 * recomputed when the diagram changes or after a command has run. With no context diagram, the
 * state is false and the check is not called.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using System;
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;
    using ElleRen.RibbonDefinition.StateChangingEvents;

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class DiagramBoolStateUpdater : UIActionStateUpdater<Diagram, bool> {
        public DiagramBoolStateUpdater(Func<Diagram, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            // These two events are added on top of whatever additionalEvents the caller passed.
            ListeningEvents.Add(DiagramChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            if (context.ContextDiagram == null)
                return false;
            return CheckFunc(context.ContextDiagram);
        }
    }
}
