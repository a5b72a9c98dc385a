/*
 * Compares a definition against a base definition and produces a third definition that describes
 * only the changes. Each tab group, tab, group and item is marked with a PlacementType: Add for
 * entries new to the definition, Remove for base entries no longer present, and Default for
 * entries kept. Matching is by Name, level by level. When a kept entry's contents differ, the code
 * recurses into it so that its children carry their own placements. The quick-access bar is
 * carried over rather than compared. Added entries are the definition's own objects with their
 * Placement overwritten, while kept and removed entries are new objects.
 */
using GarreTix.Common.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.RibbonDefinition
{
    public class RibbonDifferentialDefinitionBuilder
    {
        /// <summary>
        /// Both inputs are held by reference, and only added entries of the definition are
        /// modified.
        /// </summary>
        private RibbonDefinition baseDefinition;
        private RibbonDefinition definition;

        public RibbonDifferentialDefinitionBuilder(RibbonDefinition baseDefinition, RibbonDefinition definition)
        {
            this.baseDefinition = baseDefinition;
            this.definition = definition;
        }

        public RibbonDefinition BuildDifferentialDefinition()
        {
            RibbonDefinition diffDef = new RibbonDefinition();
            // The quick-access bar is shared with the input definition; it is neither compared nor
            // rebuilt.
            diffDef.QuickAccessBar = definition.QuickAccessBar;

            // When the two context group lists are equal in order and content, the diff gets no
            // context groups at all.
            if (!AreEqual(definition.ContextGroups, baseDefinition.ContextGroups))
            {
                // This is a working copy of the base list. Each match is removed from it, so a
                // base entry is matched at most once, and whatever is left at the end has been
                // dropped from the definition.
                List<RibbonTabGroupDefinition> remainingTabGroups = new List<RibbonTabGroupDefinition>(baseDefinition.ContextGroups);

                foreach (var tabGroup in definition.ContextGroups)
                {
                    RibbonTabGroupDefinition foundTabGroup = null;
                    // GetDifferenceType takes the first remaining base entry with the same name.
                    // No entry gives Added, an equal entry gives Same, and otherwise the result is
                    // Different with foundTabGroup set.
                    DifferenceType differenceType = GetDifferenceType(tabGroup, remainingTabGroups, out foundTabGroup);
                    if (foundTabGroup != null)
                        remainingTabGroups.Remove(foundTabGroup);

                    if (differenceType == DifferenceType.Same)
                    {
                        // A Same entry is reduced to a fresh shell with name, caption and color,
                        // and no tabs.
                        diffDef.AddContextTabGroup(new RibbonTabGroupDefinition(tabGroup.Name, tabGroup.Caption, tabGroup.Color) { Placement = PlacementType.Default });
                    }
                    else if (differenceType == DifferenceType.Added)
                    {
                        // The input object itself is marked Add and placed in the diff together
                        // with all its children.
                        tabGroup.Placement = PlacementType.Add;
                        diffDef.AddContextTabGroup(tabGroup);
                    }
                    else if (differenceType == DifferenceType.Different)
                    {
                        diffDef.AddContextTabGroup(GetDifferentialTabGroupDefinition(tabGroup, foundTabGroup));
                    }
                }

                // Leftover base entries are appended after the definition's entries, as shells
                // marked Remove.
                foreach (var tabGroup in remainingTabGroups)
                {
                    diffDef.AddContextTabGroup(new RibbonTabGroupDefinition(tabGroup.Name, tabGroup.Caption, tabGroup.Color) { Placement = PlacementType.Remove });
                }
            }
            // Example: base tabs are [Home, View] and definition tabs are [Home, Insert], with
            // Home unchanged. The lists differ, so Home becomes a Default shell and Insert is
            // added as Add. View is left in remainingTabs and follows as a Remove shell, giving
            // [Home, Insert, View].
            if (!AreEqual(definition.Tabs, baseDefinition.Tabs))
            {
                List<RibbonTabDefinition> remainingTabs = new List<RibbonTabDefinition>(baseDefinition.Tabs);

                foreach (var tab in definition.Tabs)
                {
                    RibbonTabDefinition foundTab = null;
                    DifferenceType differenceType = GetDifferenceType(tab, remainingTabs, out foundTab);
                    if (foundTab != null)
                        remainingTabs.Remove(foundTab);

                    if (differenceType == DifferenceType.Same)
                    {
                        // Same tabs keep their Visible flag but lose their groups.
                        diffDef.AddTab(new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Default });
                    }
                    else if (differenceType == DifferenceType.Added)
                    {
                        tab.Placement = PlacementType.Add;
                        diffDef.AddTab(tab);
                    }
                    else if (differenceType == DifferenceType.Different)
                    {
                        diffDef.AddTab(GetDifferentialTabDefinition(tab, foundTab));
                    }
                }

                foreach (var tab in remainingTabs)
                {
                    diffDef.AddTab(new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Remove });
                }
            }

            return diffDef;
        }

        /// <summary>
        /// This is called only for a Different match, and it rechecks just the tabs. A group whose
        /// caption or color changed but whose tabs match comes back as an empty Default shell
        /// carrying the new values.
        /// </summary>
        private RibbonTabGroupDefinition GetDifferentialTabGroupDefinition(RibbonTabGroupDefinition tabGroup, RibbonTabGroupDefinition baseTabGroup)
        {
            if (!AreEqual(tabGroup.Tabs, baseTabGroup.Tabs))
            {
                RibbonTabGroupDefinition diffTabGroupDef = new RibbonTabGroupDefinition(tabGroup.Name, tabGroup.Caption, tabGroup.Color) { Placement = PlacementType.Default };
                List<RibbonTabDefinition> remainingTabs = new List<RibbonTabDefinition>(baseTabGroup.Tabs);

                foreach (var tab in tabGroup.Tabs)
                {
                    RibbonTabDefinition foundTab = null;
                    DifferenceType differenceType = GetDifferenceType(tab, remainingTabs, out foundTab);
                    if (foundTab != null)
                        remainingTabs.Remove(foundTab);

                    if (differenceType == DifferenceType.Same)
                    {
                        diffTabGroupDef.AddTab(new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Default });
                    }
                    else if (differenceType == DifferenceType.Added)
                    {
                        tab.Placement = PlacementType.Add;
                        diffTabGroupDef.AddTab(tab);
                    }
                    else if (differenceType == DifferenceType.Different)
                    {
                        diffTabGroupDef.AddTab(GetDifferentialTabDefinition(tab, foundTab));
                    }
                }

                foreach (var tab in remainingTabs)
                {
                    diffTabGroupDef.AddTab(new RibbonTabDefinition(tab.Name, tab.Caption) { Placement = PlacementType.Remove });
                }
                return diffTabGroupDef;
            }

            return new RibbonTabGroupDefinition(tabGroup.Name, tabGroup.Caption, tabGroup.Color) { Placement = PlacementType.Default };
        }
        /// <summary>
        /// The comparison is order-sensitive. Lists holding the same entries in another order count
        /// as unequal, which sends the build down the per-entry path, where each entry may still
        /// match as Same.
        /// </summary>
        private bool AreEqual(List<RibbonTabGroupDefinition> tabGroups1, List<RibbonTabGroupDefinition> tabGroups2)
        {
            if (tabGroups1.Count != tabGroups2.Count)
                return false;

            for (int i = 0; i < tabGroups1.Count; i++)
            {
                var tabGroup1 = tabGroups1[i];
                var tabGroup2 = tabGroups2[i];

                if (!AreEqual(tabGroup1, tabGroup2))
                    return false;
            }

            return true;
        }

        private bool AreEqual(RibbonTabGroupDefinition tabGroup1, RibbonTabGroupDefinition tabGroup2)
        {
            // Placement is not compared at any level, and Layout is not compared for groups.
            if (tabGroup1.Name != tabGroup2.Name)
                return false;
            if (tabGroup1.Color != tabGroup2.Color)
                return false;
            if (tabGroup1.Caption != tabGroup2.Caption)
                return false;

            if (!AreEqual(tabGroup1.Tabs, tabGroup2.Tabs))
                return false;

            return true;
        }

        /// <summary>
        /// This follows the tab-group pattern one level down. When the groups match in order and
        /// content, only a Default shell of the tab is returned; otherwise each group is matched by
        /// name and marked.
        /// </summary>
        private RibbonTabDefinition GetDifferentialTabDefinition(RibbonTabDefinition tab, RibbonTabDefinition baseTab)
        {
            if (!AreEqual(tab.Groups, baseTab.Groups))
            {
                RibbonTabDefinition diffTabDef = new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Default };
                List<RibbonGroupDefinition> remainingGroups = new List<RibbonGroupDefinition>(baseTab.Groups);

                foreach (var group in tab.Groups)
                {
                    RibbonGroupDefinition foundGroup = null;
                    DifferenceType differenceType = GetDifferenceType(group, remainingGroups, out foundGroup);
                    if (foundGroup != null)
                        remainingGroups.Remove(foundGroup);

                    if (differenceType == DifferenceType.Same)
                    {
                        diffTabDef.AddGroup(new RibbonGroupDefinition(group.Name, group.Caption, group.DialogAction, group.Layout) { Visible = group.Visible, Placement = PlacementType.Default });
                    }
                    else if (differenceType == DifferenceType.Added)
                    {
                        group.Placement = PlacementType.Add;
                        diffTabDef.AddGroup(group);
                    }
                    else if (differenceType == DifferenceType.Different)
                    {
                        diffTabDef.AddGroup(GetDifferentialGroupDefinition(group, foundGroup));
                    }
                }

                foreach (var group in remainingGroups)
                {
                    diffTabDef.AddGroup(new RibbonGroupDefinition(group.Name, group.Caption, group.DialogAction, group.Layout) { Visible = group.Visible, Placement = PlacementType.Remove });
                }
                return diffTabDef;
            }
            return new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Default };
        }

        /// <summary>
        /// Items are matched by name only, so an item whose caption or visibility changed still
        /// counts as Same and is emitted as a Default copy of the definition's values. The
        /// Different case never arises at this level.
        /// </summary>
        private RibbonGroupDefinition GetDifferentialGroupDefinition(RibbonGroupDefinition group, RibbonGroupDefinition baseGroup)
        {
            if (!AreEqual(group.Items, baseGroup.Items))
            {
                RibbonGroupDefinition diffGroupDef = new RibbonGroupDefinition(group.Name, group.Caption, group.DialogAction, group.Layout) { Visible = group.Visible, Placement = PlacementType.Default };
                List<RibbonItemDefinition> remainingItems = new List<RibbonItemDefinition>(baseGroup.Items);

                foreach (var item in group.Items)
                {
                    RibbonItemDefinition foundItem = null;
                    DifferenceType differenceType = GetDifferenceType(item, remainingItems, out foundItem);
                    if (foundItem != null)
                        remainingItems.Remove(foundItem);

                    if (differenceType == DifferenceType.Same)
                    {
                        // The constructor is given true and Visible is then set from the source
                        // item, so the copy keeps the item's real visibility together with its
                        // action.
                        diffGroupDef.AddItem(new RibbonItemDefinition(item.Name, item.Caption, item.Action, true) { Visible = item.Visible, Placement = PlacementType.Default });
                    }
                    else if (differenceType == DifferenceType.Added)
                    {
                        item.Placement = PlacementType.Add;
                        diffGroupDef.AddItem(item);
                    }
                }

                foreach (var item in remainingItems)
                {
                    diffGroupDef.AddItem(new RibbonItemDefinition(item.Name, item.Caption, item.Action, true) { Visible = item.Visible, Placement = PlacementType.Remove });
                }

                return diffGroupDef;
            }
            return new RibbonGroupDefinition(group.Name, group.Caption, group.DialogAction, group.Layout) { Visible = group.Visible, Placement = PlacementType.Default };
        }

        /// <summary>
        /// Name alone decides the result: a match gives Same and no match gives Added.
        /// </summary>
        private DifferenceType GetDifferenceType(RibbonItemDefinition item, List<RibbonItemDefinition> remainingItems, out RibbonItemDefinition foundItem)
        {
            foundItem = remainingItems.FirstOrDefault(x => x.Name == item.Name);
            if (foundItem == null)
                return DifferenceType.Added;
            return DifferenceType.Same;
        }

        private DifferenceType GetDifferenceType(RibbonGroupDefinition group, List<RibbonGroupDefinition> remainingGroups, out RibbonGroupDefinition foundGroup)
        {
            foundGroup = remainingGroups.FirstOrDefault(x => x.Name == group.Name);
            if (foundGroup == null)
                return DifferenceType.Added;
            if (AreEqual(group, foundGroup))
                return DifferenceType.Same;
            return DifferenceType.Different;
        }

        private DifferenceType GetDifferenceType(RibbonTabDefinition tab, List<RibbonTabDefinition> remainingTabs, out RibbonTabDefinition foundTab)
        {
            foundTab = remainingTabs.FirstOrDefault(x => x.Name == tab.Name);
            if (foundTab == null)
                return DifferenceType.Added;
            if (AreEqual(tab, foundTab))
                return DifferenceType.Same;
            return DifferenceType.Different;
        }
        private DifferenceType GetDifferenceType(RibbonTabGroupDefinition tabGroup, List<RibbonTabGroupDefinition> remainingTabGroups, out RibbonTabGroupDefinition foundTabGroup)
        {
            foundTabGroup = remainingTabGroups.FirstOrDefault(x => x.Name == tabGroup.Name);
            if (foundTabGroup == null)
                return DifferenceType.Added;
            if (AreEqual(tabGroup, foundTabGroup))
                return DifferenceType.Same;
            return DifferenceType.Different;
        }

        private bool AreEqual(List<RibbonTabDefinition> tabs1, List<RibbonTabDefinition> tabs2)
        {
            if (tabs1.Count != tabs2.Count)
                return false;

            for (int i = 0; i < tabs1.Count; i++)
            {
                var tab1 = tabs1[i];
                var tab2 = tabs2[i];

                if (!AreEqual(tab1, tab2))
                    return false;
            }

            return true;
        }

        private bool AreEqual(RibbonTabDefinition tab1, RibbonTabDefinition tab2)
        {
            if (tab1.Name != tab2.Name)
                return false;
            if (tab1.Visible != tab2.Visible)
                return false;
            if (tab1.Caption != tab2.Caption)
                return false;

            if (!AreEqual(tab1.Groups, tab2.Groups))
                return false;

            return true;
        }

        private bool AreEqual(List<RibbonGroupDefinition> groups1, List<RibbonGroupDefinition> groups2)
        {
            if (groups1.Count != groups2.Count)
                return false;

            for (int i = 0; i < groups1.Count; i++)
            {
                var group1 = groups1[i];
                var group2 = groups2[i];

                if (!AreEqual(group1, group2))
                    return false;
            }

            return true;
        }

        private bool AreEqual(RibbonGroupDefinition group1, RibbonGroupDefinition group2)
        {
            if (group1.Name != group2.Name)
                return false;
            if (group1.Visible != group2.Visible)
                return false;
            if (group1.Caption != group2.Caption)
                return false;
            // The cast to object makes this a reference comparison, so two distinct action objects
            // count as different even when their contents are equal.
            if ((object)group1.DialogAction != (object)group2.DialogAction)
                return false;
            if (!AreEqual(group1.Items, group2.Items))
                return false;

            return true;
        }

        private bool AreEqual(List<RibbonItemDefinition> items1, List<RibbonItemDefinition> items2)
        {
            if (items1.Count != items2.Count)
                return false;

            for (int i = 0; i < items1.Count; i++)
            {
                var item1 = items1[i];
                var item2 = items2[i];

                // Items are compared position by position, and Type counts. Turning an item into a
                // separator at the same position therefore makes the lists unequal.
                if (item1.Name != item2.Name)
                    return false;
                if (item1.Visible != item2.Visible)
                    return false;
                if (item1.Caption != item2.Caption)
                    return false;
                if (item1.Type != item2.Type)
                    return false;
            }

            return true;
        }
    }
}
