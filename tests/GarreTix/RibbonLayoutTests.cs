/*
 * Lays out a ribbon tab with two groups, Clipboard (CollapsePriority 1) and Font (2). At width
 * 2000 both groups show Full, side by side. Narrowing the ribbon to 260 is expected to shrink Font
 * first.
 */
using GarreTix.Ribbon.RibbonControl;
using Xunit;

namespace Tests.GarreTixTests
{
    public class RibbonLayoutTests
    {
        /// <summary>
        /// Each group gets four labelled buttons; the test relies on two such groups not both
        /// fitting Full into 260 pixels.
        /// </summary>
        private static RibbonGroup Group(string name, int collapsePriority)
        {
            var group = new RibbonGroup(name) { CollapsePriority = collapsePriority };
            for (int i = 0; i < 4; i++)
                group.AddItem(new RibbonButton(name + i) { Label = name + " command " + i });
            return group;
        }

        [Fact]
        public void ANarrowRibbonShrinksTheGroupWithTheHighestCollapsePriorityFirst()
        {
            using var ribbon = new RibbonBar { Size = new Size(2000, 120) };
            var tab = new RibbonTab("Home");
            var clipboard = Group("Clipboard", 1);
            var font = Group("Font", 2);
            tab.AddGroup(clipboard);
            tab.AddGroup(font);
            ribbon.AddTab(tab);

            // Adding the first tab makes it the active tab, so its groups are laid out and get
            // styles and bounds.
            Assert.Same(tab, ribbon.ActiveTab);
            Assert.Equal(RibbonGroupDisplayStyle.Full, clipboard.Style);
            Assert.Equal(RibbonGroupDisplayStyle.Full, font.Style);
            Assert.True(font.Bounds.Left >= clipboard.Bounds.Right);

            // Setting Width alone is expected to redo the layout; no separate layout call follows.
            ribbon.Width = 260;

            Assert.NotEqual(RibbonGroupDisplayStyle.Full, font.Style);
            // After shrinking, either Font fits inside the tab body, or Clipboard had to leave
            // Full as well.
            Assert.True(font.Bounds.Right <= tab.BodyBounds.Right || clipboard.Style != RibbonGroupDisplayStyle.Full);
        }
    }
}
