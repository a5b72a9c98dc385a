/*
 * Runs a boolean check against the label of the field the canvas reports under the mouse, not
 * against the selection. The state is recomputed on selection change and after commands.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.DiagramItems.Labels;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System;

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class LabelBoolStateUpdater : UIActionStateUpdater<ElementLabel, bool> {
        public LabelBoolStateUpdater(Func<ElementLabel, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // Every link from the context through the canvas and the hover field to its label must
            // be present; otherwise the state is false and the check is not called.
            if (context == null || context.Canvas == null || context.Canvas.HoverField == null || context.Canvas.HoverField.ContextLabel == null)
                return false;
            return CheckFunc(context.Canvas.HoverField.ContextLabel);
        }
    }
}
