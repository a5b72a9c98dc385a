/*
 * Converts a RibbonDefinition into the UserActionGroup and UserActionItem tree that the ribbon
 * editor displays. Load builds a root group named "All" whose children come in a fixed order: the
 * quick access bar first, then the regular tabs, then each context tab group with its own tabs.
 * Tabs contain groups, while groups and the quick access bar contain items. Each level copies the
 * Visible flag and keeps its source definition, which lets saving reuse the original names,
 * captions, layouts and colours.
 */
using System.Collections.Generic;

namespace ElleRen.Dialogs.Settings.UserActions
{
    public class RibbonUserActionLoader
    {
        private RibbonDefinition.RibbonDefinition ribbonDefinition;

        public RibbonUserActionLoader(RibbonDefinition.RibbonDefinition ribbonDefinition)
        {
            this.ribbonDefinition = ribbonDefinition;
        }

        public UserActionGroup Load()
        {
            // The root has an unknown type and no definition; only its children matter to the
            // editor's save walk.
            UserActionGroup root = new UserActionGroup(UserActionGroupType.Uknown, "All", "All", null);
            LoadQuickAccessBar(root, ribbonDefinition.QuickAccessBar);
            LoadTabs(root, ribbonDefinition.Tabs);
            foreach (RibbonDefinition.RibbonTabGroupDefinition tabGroup in ribbonDefinition.ContextGroups)
            {
                UserActionGroup currentTabGroup =
                    new UserActionGroup(UserActionGroupType.ContextTabGroup, tabGroup.Name, tabGroup.Caption, tabGroup);
                LoadTabs(currentTabGroup, tabGroup.Tabs);
                root.Items.Add(currentTabGroup);
            }

            return root;
        }

        private void LoadQuickAccessBar(UserActionGroup parentGroup, RibbonDefinition.RibbonQuickAccessBarDefinition quickAccessBar)
        {
            // The quick access bar is always added and marked visible, even when it has no items.
            // The definition must therefore always supply a non-null QuickAccessBar.
            UserActionGroup currentQuickAccessBar =
                    new UserActionGroup(UserActionGroupType.QuickAccessBar, "QuickAccessBar", "QuickAccessBar", quickAccessBar);
            currentQuickAccessBar.Visible = true;
            parentGroup.Items.Add(currentQuickAccessBar);

            foreach (RibbonDefinition.RibbonItemDefinition item in quickAccessBar.Items)
            {
                UserActionItem actionItem = LoadItem(item);
                if (actionItem != null)
                {
                    currentQuickAccessBar.Items.Add(actionItem);
                }
            }
        }

        private void LoadTabs(UserActionGroup parentGroup,
                              List<RibbonDefinition.RibbonTabDefinition> tabs)
        {
            foreach (RibbonDefinition.RibbonTabDefinition tab in tabs)
            {
                UserActionGroup currentTab =
                    new UserActionGroup(UserActionGroupType.Tab, tab.Name, tab.Caption, tab);
                // Each tab keeps its own definition as the Definition value, and the editor's save
                // path relies on it for the tab's name and caption.
                currentTab.Visible = tab.Visible;
                LoadTab(currentTab, tab);
                parentGroup.Items.Add(currentTab);
            }
        }

        private void LoadTab(UserActionGroup parentGroup, RibbonDefinition.RibbonTabDefinition tab)
        {
            foreach (RibbonDefinition.RibbonGroupDefinition group in tab.Groups)
            {
                UserActionGroup currentGroup =
                    new UserActionGroup(UserActionGroupType.Group, group.Name, group.Caption, group);
                currentGroup.Visible = group.Visible;
                LoadGroup(currentGroup, group);
                parentGroup.Items.Add(currentGroup);
            }
        }

        private void LoadGroup(UserActionGroup parentGroup, RibbonDefinition.RibbonGroupDefinition group)
        {
            // Items for which LoadItem returns null are dropped, so the group may end up with
            // fewer entries than its definition.
            foreach (RibbonDefinition.RibbonItemDefinition item in group.Items)
            {
                UserActionItem actionItem = LoadItem(item);
                if (actionItem != null)
                {
                    parentGroup.Items.Add(actionItem);
                }
            }
        }

        /// <summary>
        /// For an action item, the icon is read from the definition's own Action, which must be
        /// non-null. The Action itself is looked up again by name in UIActionCatalog.Default. Item
        /// types other than Action, Separator and Wrap produce null.
        /// </summary>
        private UserActionItem LoadItem(RibbonDefinition.RibbonItemDefinition item)
        {
            switch (item.Type)
            {
                case RibbonDefinition.RibbonItemType.Action:
                    return new UserActionItem
                           {
                               Name = item.Name,
                               Caption = item.Caption,
                               Icon = item.Action.Icon,
                               Visible = item.Visible,
                               Action = RibbonDefinition.UIActionCatalog.Default.Get(item.Name)
                           };
                case RibbonDefinition.RibbonItemType.Separator:
                    return new UserActionSeparator();
                case RibbonDefinition.RibbonItemType.Wrap:
                    return new UserActionWrap();
            }

            return null;
        }
    }
}
