/*
 * Two updaters run a boolean check against the diagram element currently selected. The plain
 * version accepts any non-null selected element. The generic version accepts only an element that
 * is a T, so its check can use that type's members directly. Both are recomputed on selection
 * change and after commands, and both return false when nothing fits.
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
    internal class ElementBoolStateUpdater : UIActionStateUpdater<IConcreteDiagramElement, bool> {
        public ElementBoolStateUpdater(Func<IConcreteDiagramElement, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // A missing selection, or a selection without an element, gives false.
            if (context.ContextSelection == null || context.ContextSelection.Element == null)
                return false;
            return CheckFunc(context.ContextSelection.Element);
        }
    }

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class ElementBoolStateUpdater<T> : UIActionStateUpdater<T, bool> {
        public ElementBoolStateUpdater(Func<T, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // The is-test also rejects a null element, so a missing element and an element of
            // another type both give false.
            if (context.ContextSelection == null || !(context.ContextSelection.Element is T))
                return false;
            // Casting through object lets the compiler accept the conversion to an unconstrained
            // T, and the earlier is-test means the cast cannot fail.
            return CheckFunc((T)(object)context.ContextSelection.Element);
        }
    }
}
