/*
 * Runs boolean checks against the model element behind the selected diagram element. The plain
 * updater accepts any non-null model element. The generic updater accepts only one that is a T.
 * Both are recomputed on selection change and after commands, and both yield false when nothing
 * fits.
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
    internal class ModelElementBoolStateUpdater : UIActionStateUpdater<IModelElement, bool> {
        public ModelElementBoolStateUpdater(Func<IModelElement, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // The selection, its element and that element's model element must all exist.
            if (context.ContextSelection == null || context.ContextSelection.Element == null || context.ContextSelection.Element.ModelElement == null)
                return false;
            return CheckFunc(context.ContextSelection.Element.ModelElement);
        }
    }

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class ModelElementBoolStateUpdater<T> : UIActionStateUpdater<T, bool> {
        public ModelElementBoolStateUpdater(Func<T, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // A null ModelElement also fails the is-test, so it gives false without a separate
            // check.
            if (context.ContextSelection == null || context.ContextSelection.Element == null || !(context.ContextSelection.Element.ModelElement is T))
                return false;
            // Casting through object allows the conversion to an unconstrained T, and the earlier
            // test means it cannot fail.
            return CheckFunc((T)(object)context.ContextSelection.Element.ModelElement);
        }
    }
}
