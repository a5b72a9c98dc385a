/*
 * Checks FastGrid editing and the fill handle. An edit is stored only when no ConfirmingEditing
 * handler cancels it. Dragging from the corner of a selected range repeats its values down the
 * column. MouseGrid sends mouse events straight to the grid's handlers, so no window or real mouse
 * input is needed.
 */
using GarreTix.Controls.FastGrid;
using Xunit;

namespace Tests.GarreTixTests
{
    public class FastGridTests
    {
        private class MouseGrid : FastGrid
        {
            /// <summary>
            /// Sends a left-button down, move and up, which is the sequence of a single drag.
            /// </summary>
            public void Drag(Point from, Point to)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        [Fact]
        public void EditingStoresTheTypedValueUnlessConfirmingIsCancelled()
        {
            using var grid = new FastGrid { Size = new Size(400, 300) };
            var edits = new List<string>();
            grid.CellEdited += (s, e) => edits.Add($"{e.ColumnIndex},{e.RowIndex}={e.NewValue}");
            bool cancel = true;
            // The handler reads the captured cancel variable on each confirm, so flipping it
            // between the two confirms changes the outcome.
            grid.ConfirmingEditing += (s, e) => e.CancelConfirming = cancel;

            // SetCurrentCell takes the row first, while GetCell and the CellEdited event give the
            // column first. So (2, 1) here is column 1, row 2, which the checks below read as
            // "1,2".
            grid.SetCurrentCell(2, 1, false);
            Assert.True(grid.BeginEditing(EditSource.Called));
            grid.EditedText = "42";

            // A cancelled confirm returns false and leaves the editor open with the typed text.
            Assert.False(grid.ConfirmEditing(ConfirmEditingReason.TabPressed));
            Assert.True(grid.IsActiveEditing);

            cancel = false;
            Assert.True(grid.ConfirmEditing(ConfirmEditingReason.Enter));
            Assert.False(grid.IsActiveEditing);
            Assert.Equal("42", grid.Data.GetCell(1, 2).Value);
            Assert.Equal(new[] { "1,2=42" }, edits);
        }

        [Fact]
        public void DraggingTheFillHandleDownRepeatsTheSelectedValues()
        {
            using var grid = new MouseGrid { Size = new Size(400, 300), EnableFillHandle = true };
            grid.Data.SetCell(1, 1, "a");
            grid.Data.SetCell(1, 2, "b");
            // The layout is updated after setting the data and before cell bounds are taken from
            // it.
            grid.Data.UpdateLayout();
            FillRangeExecutedEventArgs filled = null;
            grid.FillRangeExecuted += (s, e) => filled = e;

            grid.SetCurrentCell(1, 1, false);
            // Passing true extends the selection from row 1 to row 2 of column 1, covering "a" and
            // "b".
            grid.SetCurrentCell(2, 1, true);
            var last = grid.GetCellDisplayBounds(1, 2);
            var target = grid.GetCellDisplayBounds(1, 5);
            // The drag starts on the bottom-right pixel of the selection's last cell, where the
            // fill handle sits, and ends inside row 5.
            grid.Drag(new Point(last.Right - 1, last.Bottom - 1), new Point(target.X + 5, target.Y + 5));

            // Rows 3 to 5 repeat the two selected values in order, giving a, b, a. The ?. handles
            // cells that hold nothing and return null.
            Assert.Equal(new[] { "a", "b", "a", "b", "a" }, Enumerable.Range(1, 5).Select(r => grid.Data.GetCell(1, r)?.Value));
            Assert.Equal(5, filled.FilledRange.EndRow);
        }
    }
}
