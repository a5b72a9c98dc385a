/*
 * Produces a boolean paragraph state from one of three sources, tried in order: the text editor's
 * selected paragraph, a selected field with a text style, or the selected element's name style.
 * For the last two sources, a new ParagraphDefinition is built that carries only the horizontal
 * alignment, converted from System.Drawing. A check that reads any other property therefore sees
 * the new object's defaults. Anything missing yields false.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Common.TextRendering;
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting.Styles;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System;
    using System.Linq;

    /// <summary>
    ///<seealso cref="IUIActionStateUpdater&lt;T&gt;"/>
    /// </summary>
    internal class ParagraphStateUpdater : UIActionStateUpdater<ParagraphDefinition, bool> {
        public ParagraphStateUpdater(Func<ParagraphDefinition, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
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
                // An open editor decides alone; if it has no paragraph or no definition, the
                // result is false and the selection is never consulted.
                var paragraph = editor.GetSelectedParagraph();
                if (paragraph == null)
                    return false;
                if (paragraph.Definition == null)
                    return false;
                return CheckFunc(paragraph.Definition);
            } else if (context.ContextSelection != null && context.ContextSelection.IsAnyFieldSelected && context.ContextSelection.Fields.Any(x => x.Field is IStylableField)) {
                //The selection contains a field whose text style we can check
                var field = ((ElleRen.Core.Projecting.Styles.IStylable)(IStylableField)context.ContextSelection.Fields.FirstOrDefault(x => x.Field is IStylableField).Field).Style;
                // The field's style needs a name style with a font, although the font is used only
                // for this test.
                if (field != null && field.NameStyle != null && field.NameStyle.Font != null) {
                    var definition = new ParagraphDefinition();
                    // Only the alignment is copied; for example, a name style aligned Far becomes
                    // Right.
                    definition.HorizontalAlignment = ConvertAlignment(field.NameStyle.HorizontalAlignment);
                    return CheckFunc(definition);
                } else {
                    return false;
                }
            } else if (context.ContextSelection != null && context.ContextSelection.Element != null) {
                //The selection contains only an element, so check its name style
                var elementStyle = ((ElleRen.Core.Projecting.Styles.IStylable)context.ContextSelection.Element).Style;
                // Unlike the field branch, this branch does not require a font.
                if (elementStyle != null && elementStyle.NameStyle != null) {
                    var definition = new ParagraphDefinition();
                    definition.HorizontalAlignment = ConvertAlignment(elementStyle.NameStyle.HorizontalAlignment);
                    return CheckFunc(definition);
                }
            }

            // This is reached when there is no editor and no usable selection, or when the element
            // branch finds no name style.
            return false;
        }

        /// <summary>
        /// Converts a System.Drawing string alignment into a GarreTix.Common.TextRendering
        /// paragraph style alignment
        /// </summary>
        private HorizontalAlignment ConvertAlignment(System.Drawing.StringAlignment stringAlignment) {
            // Center stays Center, Far becomes Right, and Near or any other value becomes Left.
            switch (stringAlignment) {
                case System.Drawing.StringAlignment.Center: return HorizontalAlignment.Center;
                case System.Drawing.StringAlignment.Far: return HorizontalAlignment.Right;
                case System.Drawing.StringAlignment.Near:
                default:
                    return HorizontalAlignment.Left;
            }
        }
    }
}
