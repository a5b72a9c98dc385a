/*
 * Evaluates a caller-supplied check against the borders that apply to the current text editor
 * selection. It prefers the borders of a selected table cell, then those of the active table's
 * style, then those of the selected paragraph's style. It returns false when there is no text
 * editor or no borders are found, and it re-evaluates on selection, text selection and
 * executed-command events.
 */
using GarreTix.Common.TextRendering;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.RibbonDefinition.StateChangingEvents;
using System;
using System.Linq;

namespace ElleRen.RibbonDefinition.StateUpdaters
{
    internal class BordersStateUpdater : UIActionStateUpdater<BordersDefinition, bool>
    {
        public BordersStateUpdater(Func<BordersDefinition, bool> checkFunc, params GarreTix.Ribbon.RibbonControl.IStateChangingEvent[] additionalEvents)
            : base(checkFunc, additionalEvents)
        {
            this.ListeningEvents.Add(SelectionChangeEvent.Instance);
            this.ListeningEvents.Add(TextSelectionChangeEvent.Instance);
            this.ListeningEvents.Add(CommandExecutedChangeEvent.Instance);
        }

        public override bool GetState(IStateChangingEvent changeEvent, ApplicationCommandProcessor context)
        {
            var commandContext = context;
            var te = commandContext.ContextTextEditor;
            if (te != null)
            {
                var cells = te.GetSelectedCells(true);
                if (cells != null && cells.Count > 0)
                {
                    // The active cell wins over the selection; when there is none, the first
                    // selected cell is used.
                    var cell = te.GetActiveCell() ?? cells.FirstOrDefault();
                    // A cell without style borders falls through to the table and paragraph checks
                    // instead of returning false.
                    if (cell.Style != null && cell.Style.Borders != null)
                        return this.CheckFunc(cell.Style.Borders);
                }

                // Also reached when no cells are selected.
                var table = te.GetActiveTable();
                if (table != null)
                {
                    if (table.TableStyle != null && table.TableStyle.Borders != null)
                        return this.CheckFunc(table.TableStyle.Borders);
                }

                // A missing paragraph, definition, style or borders each yields false.
                var paragraph = te.GetSelectedParagraph();
                if (paragraph == null)
                    return false;
                if (paragraph.Definition == null)
                    return false;
                if (paragraph.Definition.Style == null)
                    return false;
                if (paragraph.Definition.Style.Borders == null)
                    return false;
                return this.CheckFunc(paragraph.Definition.Style.Borders); //Jak coś wyżej nie zadziałało to wrzucamy tutaj.
            }
            else
                return false;
        }
    }

}
