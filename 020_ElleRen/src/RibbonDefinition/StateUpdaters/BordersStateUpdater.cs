/*
 * Decides a boolean ribbon state from the border definition of whatever the text editor is working
 * in. It looks first at table cells, then at the active table, then at the selected paragraph, and
 * the first of these that carries borders is passed to CheckFunc. A missing editor, or a missing
 * link on the way to the paragraph's borders, gives false. The state is recomputed on object
 * selection, text selection and after commands.
 */
namespace ElleRen.RibbonDefinition.StateUpdaters {
    using GarreTix.Common.TextRendering;
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.RibbonDefinition.StateChangingEvents;
    using System;
    using System.Linq;

    internal class BordersStateUpdater : UIActionStateUpdater<BordersDefinition, bool> {
        public BordersStateUpdater(Func<BordersDefinition, bool> checkFunc, params IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents) {
            ListeningEvents.Add(SelectionChangeEvent.Instance);
            ListeningEvents.Add(TextSelectionChangeEvent.Instance);
            ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context) {
            var editor = context.ContextTextEditor;
            // Without an open text editor there is nothing to inspect, so the state is false.
            if (editor != null) {
                //Cells take precedence over tables, tables take precedence over paragraphs
                var cells = editor.GetSelectedCells(true);
                if (cells != null && cells.Count > 0) {
                    // The active cell wins over the selection; with no active cell, the first
                    // selected cell is used.
                    var firstCell = editor.GetActiveCell() ?? cells.FirstOrDefault();
                    // A cell without its own borders does not end the search: control falls
                    // through to the table check and then to the paragraph check.
                    if (firstCell.Style != null && firstCell.Style.Borders != null) {
                        return CheckFunc(firstCell.Style.Borders);
                    }
                }

                var table = editor.GetActiveTable();
                // A table with no style or no borders falls through to the paragraph in the same
                // way.
                if (table != null && table.TableStyle != null && table.TableStyle.Borders != null) {
                    return CheckFunc(table.TableStyle.Borders);
                }

                var paragraph = editor.GetSelectedParagraph();
                // Each missing link from the paragraph down to its borders returns false instead
                // of throwing.
                if (paragraph == null)
                    return false;
                if (paragraph.Definition == null)
                    return false;
                if (paragraph.Definition.Style == null)
                    return false;
                if (paragraph.Definition.Style.Borders == null)
                    return false;
                return CheckFunc(paragraph.Definition.Style.Borders);
            }
            return false;
        }
    }
}
