/*
 * Writes one fixed set of table settings, captured at construction, onto container layouts through
 * the Change hook of ContainerLayoutSettingsCommand. Only layouts that are TableLayout instances
 * are touched, and Change reports whether it wrote anything.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets the offsets, the columns and rows (or their automatic count) and the stretching of the
    /// table layouts of containers; undo gives back the former layouts.
    /// </summary>
    public class SetContainerTableLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly int horizontalOffset;
        private readonly int verticalOffset;
        /// <summary>
        /// The column and row counts are kept even when the matching auto flag is set; Change
        /// writes both as given and does not reconcile them here.
        /// </summary>
        private readonly int columns;
        private readonly int rows;
        private readonly bool autoColumns;
        private readonly bool autoRows;
        private readonly bool stretch;

        public SetContainerTableLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, int horizontalOffset, int verticalOffset, int columns, int rows, bool autoColumns, bool autoRows, bool stretch)
            : base(containers)
        {
            this.horizontalOffset = horizontalOffset;
            this.verticalOffset = verticalOffset;
            this.columns = columns;
            this.rows = rows;
            this.autoColumns = autoColumns;
            this.autoRows = autoRows;
            this.stretch = stretch;
        }

        protected override bool Change(ContainerLayout layout)
        {
            // A layout of any other kind, or a null layout, fails this pattern test, is left as it
            // is and gives false.
            if (!(layout is TableLayout table))
                return false;
            table.HorizontalOffset = horizontalOffset;
            table.VerticalOffset = verticalOffset;
            table.Columns = columns;
            table.Rows = rows;
            table.AutoColumns = autoColumns;
            table.AutoRows = autoRows;
            table.Stretch = stretch;
            return true;
        }
    }
}
