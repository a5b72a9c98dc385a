/*
 * Runs a boolean check against the text style the editor reports for its current selection. The
 * state is recomputed on object selection, text selection and after commands. It is false when no
 * editor is open or the editor reports no style. Unlike ParagraphStateUpdater, there is no
 * fallback to selected fields or elements.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Common.TextRendering;
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System;

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class TextStyleStateUpdater : UIActionStateUpdater<TextStyle, bool> {
        public TextStyleStateUpdater(Func<TextStyle, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(TextSelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        /// <summary>
        ///<seealso cref="IUIActionStateUpdater&lt;T&gt;.GetState"/>
        /// </summary>
        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            var editor = context.ContextTextEditor;
            if (editor != null) {
                // The style comes from the editor alone, so a null here ends in false.
                var definition = editor.GetSelectedStyle();
                if (definition != null) {
                    return CheckFunc(definition);
                }
            }
            return false;
        }
    }
}
