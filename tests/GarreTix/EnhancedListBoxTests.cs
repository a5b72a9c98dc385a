/*
 * Checks that moving and removing the selected item of EnhancedListBox keep a sensible selection.
 * ItemsMoved reports only moves that actually happen.
 */
using GarreTix.Controls.EnhancedList;
using Xunit;

namespace Tests.GarreTixTests
{
    public class EnhancedListBoxTests
    {
        [Fact]
        public void MovingTheSelectedItemKeepsItSelectedAndStopsAtTheTop()
        {
            using var list = new EnhancedListBox { Size = new Size(200, 200) };
            foreach (var text in new[] { "a", "b", "c" })
                list.AddItem(new EnhancedListItem(text));
            var moved = new List<string>();
            // Every ItemsMoved event adds the texts of its moved items, so the list shows each
            // move that took place.
            list.ItemsMoved += (s, e) => moved.AddRange(e.MovedItems.Select(i => i.Text));

            list.SelectedIndex = 1;
            list.MoveUpSelected();
            // After the first move "b" is already at index 0, so the second move changes nothing.
            // The single "b" below shows that it raises no event either.
            list.MoveUpSelected();

            Assert.Equal(new[] { "b", "a", "c" }, list.Items.Select(i => i.Text));
            Assert.Equal(0, list.SelectedIndex);
            Assert.Equal(new[] { "b" }, moved);
        }

        [Fact]
        public void RemovingTheSelectedItemSelectsTheOneThatTakesItsPlace()
        {
            using var list = new EnhancedListBox { Size = new Size(200, 200) };
            foreach (var text in new[] { "a", "b", "c" })
                list.AddItem(new EnhancedListItem(text));

            list.SelectedIndex = 1;
            // Removing "b" at index 1 shifts "c" into index 1, and the selection follows that
            // index.
            list.RemoveSelected();

            Assert.Equal("c", list.SelectedListItem.Text);
            Assert.Equal(2, list.Items.Count);
        }
    }
}
