using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UserInterface;

namespace ElleRen.Core.Commands.UI
{
    /// <summary>
    /// Sets the tabs of a UI tab control from the edited list: each edited tab is mapped to the tab
    /// it replaces (null for a new one), whose name it takes, so the tab keeps its identity. Undo
    /// gives back the former tabs with their former names.
    /// </summary>
    public class SetTabControlTabsCommand : SetPropertyCommand<UITabControl, List<(UITab, string)>>
    {
        public SetTabControlTabsCommand(UITabControl tabControl, Dictionary<UITab, UITab> newToOriginalMapping)
            : base(tabControl, newToOriginalMapping.Select(x => (x.Value ?? x.Key, x.Key.Name)).ToList())
        {
        }

        protected override List<(UITab, string)> Value
        {
            get { return Item.Tabs.Select(x => (x, x.Name)).ToList(); }
            set
            {
                foreach (var (tab, name) in value)
                    tab.Name = name;
                Item.Tabs = value.Select(x => x.Item1).ToList();
            }
        }
    }
}
