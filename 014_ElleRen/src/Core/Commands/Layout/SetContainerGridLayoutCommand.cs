/*
 * Fills in the grid case of ContainerLayoutSettingsCommand. The constructor stores six settings,
 * and Change writes them onto the copy of the layout that the base class hands in. Only containers
 * whose layout is a GridLayout change; every other container keeps its layout.
 */
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Sets the offsets, the columns and rows, the stretching and the multi-cell content of the grid
    /// layouts of containers; undo gives back the former layouts.
    /// </summary>
    public class SetContainerGridLayoutCommand : ContainerLayoutSettingsCommand
    {
        private readonly int horizontalOffset;
        private readonly int verticalOffset;
        private readonly int columns;
        private readonly int rows;
        private readonly bool stretch;
        private readonly bool allowMultiCellContent;

        public SetContainerGridLayoutCommand(IEnumerable<ConcreteDiagramElementBase> containers, int horizontalOffset, int verticalOffset, int columns, int rows, bool stretch, bool allowMultiCellContent)
            : base(containers)
        {
            this.horizontalOffset = horizontalOffset;
            this.verticalOffset = verticalOffset;
            this.columns = columns;
            this.rows = rows;
            this.stretch = stretch;
            this.allowMultiCellContent = allowMultiCellContent;
        }

        protected override bool Change(ContainerLayout layout)
        {
            // For a layout of another kind this returns false, so the base class leaves that
            // container out of both Undo and Redo.
            if (!(layout is GridLayout grid))
                return false;
            grid.HorizontalOffset = horizontalOffset;
            grid.VerticalOffset = verticalOffset;
            grid.Columns = columns;
            grid.Rows = rows;
            grid.Stretch = stretch;
            grid.AllowMultiCellContent = allowMultiCellContent;
            // All six values are written together and none is checked here, so a column or row
            // count reaches the grid layout exactly as it was given.
            return true;
        }
    }
}
