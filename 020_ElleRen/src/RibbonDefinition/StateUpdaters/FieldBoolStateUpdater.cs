/*
 * Runs boolean checks against an element field taken from the current context. The plain updater
 * needs the context's own field. The generic updater looks at both the context field and the
 * selected fields and takes one whose Field is a T, preferring the context field. Both are
 * recomputed on selection change and after commands, and both return false when no suitable field
 * exists.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.DiagramItems.Fields;
    using ElleRen.Core.Projecting.Fields;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System;
    using System.Linq;

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class FieldBoolStateUpdater : UIActionStateUpdater<IElementField, bool> {
        public FieldBoolStateUpdater(Func<IElementField, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            // Any null along the chain from the context down to the wrapped field gives false.
            if (context == null || context.ContextField == null || context.ContextField.Field == null)
                return false;
            return CheckFunc(context.ContextField.Field);
        }
    }

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class FieldBoolStateUpdater<T> : UIActionStateUpdater<T, bool> {
        public FieldBoolStateUpdater(Func<T, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            ConcreteField selectedField = null;
            if (context == null)
                return false;
            // With neither a context field nor any selected field, there is nothing to test.
            if (context.ContextField == null && !context.ContextSelection.IsAnyFieldSelected)
                return false;

            // This is the first selected field whose Field is a T, or null when none matches.
            selectedField = context.ContextSelection.Fields.FirstOrDefault(x => x.Field is T);

            ConcreteField field = context.ContextField;
            // A context field of another type is dropped so the selection can supply the T
            // instead. For example, if the context field's Field is not a T but the second
            // selected field's is, the check runs on that second field.
            if ((field != null) && !(field.Field is T))
                field = null;

            if (field == null && selectedField == null)
                return false;
            // When both qualify, the context field wins.
            return CheckFunc((T)(object)(field ?? selectedField).Field);
        }
    }
}
