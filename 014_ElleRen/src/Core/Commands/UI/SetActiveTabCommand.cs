using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.UI
{
    /// <summary>
    /// Makes a tab the active one on every diagram that shows the tab control (the active tab is
    /// kept by the shapes); undo gives each shape back the tab it had active.
    /// </summary>
    public class SetActiveTabCommand : ChangeTrackedCommand
    {
        private readonly UITabControl tabControl;
        private readonly UITab newTab;
        private readonly Dictionary<ConcreteTabControl, UITab> oldTabs = new Dictionary<ConcreteTabControl, UITab>();

        public UITabControl TabControl
        {
            get { return tabControl; }
        }

        public SetActiveTabCommand(UITabControl tabControl, UITab activeTab)
            : base(tabControl)
        {
            this.tabControl = tabControl;
            newTab = activeTab;
        }

        protected override void SpecificExecute()
        {
            oldTabs.Clear();
            foreach (ConcreteTabControl shape in tabControl.ConcreteElements.OfType<ConcreteTabControl>())
                oldTabs[shape] = shape.ActiveTab;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            foreach (var (shape, tab) in oldTabs)
                shape.ActiveTab = tab;
        }

        protected override void SpecificRedo()
        {
            foreach (ConcreteTabControl shape in oldTabs.Keys)
                shape.ActiveTab = newTab;
        }
    }
}
