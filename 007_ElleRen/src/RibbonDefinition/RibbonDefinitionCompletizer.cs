/*
 * Merges an override ribbon definition onto a base one and returns a complete definition, working
 * down four levels: context tab groups and top-level tabs, then groups within tabs, then items
 * within groups. Each level follows one pattern. The base children are copied into a working list,
 * and the override children are walked in order. Each override child's Placement decides whether
 * it merges with, replaces, drops or is added beside the base child of the same name, and a
 * matched base child is removed from the list. Base children left unmatched are appended
 * afterwards in base order, so override entries come first. Base objects and unmerged override
 * objects go into the result as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition
{
    /// <summary>
    /// Holds the two definitions until BuildCompleteDefinition is called. The parameterless method
    /// is the only public entry point, and the static overloads do the per-level merging.
    /// </summary>
    public class RibbonDefinitionCompletizer
    {
        /// <summary>
        /// Supplies everything the override does not name; its own lists are only read, never
        /// changed.
        /// </summary>
        private RibbonDefinition baseDefinition;
        /// <summary>
        /// The override; it may be null, in which case no merging happens.
        /// </summary>
        private RibbonDefinition definition;

        public RibbonDefinitionCompletizer(RibbonDefinition baseDefinition, RibbonDefinition definition)
        {
            this.baseDefinition = baseDefinition;
            this.definition = definition;
        }

        public RibbonDefinition BuildCompleteDefinition()
        {
            // A null override returns the base object itself, not a new definition, so later
            // changes to the result also change the base.
            if (definition == null)
                return baseDefinition;
            else
                return BuildCompleteDefinition(baseDefinition, definition);
        }

        private static RibbonDefinition BuildCompleteDefinition(RibbonDefinition baseDefinition, RibbonDefinition definition)
        {
            RibbonDefinition result = new RibbonDefinition();
            // The quick access bar comes only from the override, with no merging against the base
            // one.
            result.QuickAccessBar = definition.QuickAccessBar;

            // Context groups and tabs are separate lists, each merged on its own.
            BuildContextTabGroups(baseDefinition, definition, result);
            BuildTabs(baseDefinition, definition, result);

            return result;
        }

        private static void BuildContextTabGroups(RibbonDefinition baseDefinition, RibbonDefinition definition, RibbonDefinition result)
        {
            // Working copy of the base groups. Matched entries are removed from it so that only
            // untouched base groups remain for the final loop, and the base definition's list
            // stays unchanged.
            List<RibbonTabGroupDefinition> baseTabGroups = new List<RibbonTabGroupDefinition>(
                baseDefinition.ContextGroups);
            foreach (RibbonTabGroupDefinition tabGroup in definition.ContextGroups)
            {
                // Default merges with the base group of the same name; an override group with no
                // base match is dropped. FirstOrDefault picks the first base group with that name
                // and only that one is removed, so a second override entry with the same name
                // matches the next base duplicate, if any.
                if (tabGroup.Placement == PlacementType.Default)
                {
                    RibbonTabGroupDefinition baseTabGroup = baseTabGroups.FirstOrDefault(
                        x => x.Name == tabGroup.Name);
                    if (baseTabGroup != null)
                    {
                        baseTabGroups.Remove(baseTabGroup);
                        result.AddContextTabGroup(BuildCompleteDefinition(baseTabGroup, tabGroup));
                    }
                }
                else if (tabGroup.Placement == PlacementType.Add)
                {
                    // Added with no name check, so it can sit beside a base group of the same
                    // name.
                    result.AddContextTabGroup(tabGroup);
                }
                else if (tabGroup.Placement == PlacementType.Replace)
                {
                    // The override group takes the base group's place only if the name exists in
                    // the base; otherwise it is dropped.
                    RibbonTabGroupDefinition baseTabGroup = baseTabGroups.FirstOrDefault(
                        x => x.Name == tabGroup.Name);
                    if (baseTabGroup != null)
                    {
                        baseTabGroups.Remove(baseTabGroup);
                        result.AddContextTabGroup(tabGroup);
                    }
                }
                else if (tabGroup.Placement == PlacementType.Remove)
                {
                    // Drops the base group; an unknown name changes nothing.
                    RibbonTabGroupDefinition baseTabGroup = baseTabGroups.FirstOrDefault(
                        x => x.Name == tabGroup.Name);
                    if (baseTabGroup != null)
                        baseTabGroups.Remove(baseTabGroup);
                }
            }
            // Unmatched base groups follow all override results. Example: base [A, B, C] and
            // override [B Default, D Add, C Remove] give [merged B, D, A].
            foreach (RibbonTabGroupDefinition tabGroup in baseTabGroups)
            {
                result.AddContextTabGroup(tabGroup);
            }
        }

        private static RibbonTabGroupDefinition BuildCompleteDefinition(RibbonTabGroupDefinition baseTabGroup, RibbonTabGroupDefinition tabGroup)
        {
            // An override group with no tabs keeps the base group object, so the override's
            // caption and color are not used.
            if (tabGroup.Tabs.Count == 0)
                return baseTabGroup;

            // Name, caption and color always come from the base group.
            RibbonTabGroupDefinition result = new RibbonTabGroupDefinition(
                baseTabGroup.Name, baseTabGroup.Caption, baseTabGroup.Color);

            List<RibbonTabDefinition> baseTabs = new List<RibbonTabDefinition>(
                baseTabGroup.Tabs);
            foreach (RibbonTabDefinition tab in tabGroup.Tabs)
            {
                if (tab.Placement == PlacementType.Default)
                {
                    // There is no null check here. With no base match, List.Remove(null) just
                    // returns false and the tab overload returns the override tab itself, so an
                    // unmatched Default tab inside a context group is kept.
                    RibbonTabDefinition baseTab = baseTabs.FirstOrDefault(
                        x => x.Name == tab.Name);
                    baseTabs.Remove(baseTab);

                    result.AddTab(BuildCompleteDefinition(baseTab, tab));
                }
                else if (tab.Placement == PlacementType.Add)
                {
                    result.AddTab(tab);
                }
                else if (tab.Placement == PlacementType.Replace)
                {
                    // The same lookup without a null check: the override tab is added whether or
                    // not a base tab of that name existed.
                    RibbonTabDefinition baseTab = baseTabs.FirstOrDefault(
                        x => x.Name == tab.Name);
                    baseTabs.Remove(baseTab);

                    result.AddTab(tab);
                }
                else if (tab.Placement == PlacementType.Remove)
                {
                    RibbonTabDefinition baseTab = baseTabs.FirstOrDefault(
                        x => x.Name == tab.Name);
                    baseTabs.Remove(baseTab);
                }
            }
            // Leftover base tabs come after every override tab, in base order.
            foreach (RibbonTabDefinition tab in baseTabs)
            {
                result.AddTab(tab);
            }

            return result;
        }

        private static void BuildTabs(RibbonDefinition baseDefinition, RibbonDefinition definition, RibbonDefinition result)
        {
            // Same working-list pattern as BuildContextTabGroups, applied to top-level tabs.
            List<RibbonTabDefinition> baseTabs = new List<RibbonTabDefinition>(
                baseDefinition.Tabs);
            foreach (RibbonTabDefinition tab in definition.Tabs)
            {
                // At this level, a Default or Replace tab with no base match is dropped because of
                // the null checks below.
                if (tab.Placement == PlacementType.Default)
                {
                    RibbonTabDefinition baseTab = baseTabs.FirstOrDefault(
                        x => x.Name == tab.Name);
                    if (baseTab != null)
                    {
                        baseTabs.Remove(baseTab);
                        result.AddTab(BuildCompleteDefinition(baseTab, tab));
                    }
                }
                else if (tab.Placement == PlacementType.Add)
                {
                    result.AddTab(tab);
                }
                else if (tab.Placement == PlacementType.Replace)
                {
                    RibbonTabDefinition baseTab = baseTabs.FirstOrDefault(
                        x => x.Name == tab.Name);
                    if (baseTab != null)
                    {
                        baseTabs.Remove(baseTab);
                        result.AddTab(tab);
                    }
                }
                else if (tab.Placement == PlacementType.Remove)
                {
                    RibbonTabDefinition baseTab = baseTabs.FirstOrDefault(
                        x => x.Name == tab.Name);
                    if (baseTab != null)
                        baseTabs.Remove(baseTab);
                }
            }
            foreach (RibbonTabDefinition tab in baseTabs)
            {
                result.AddTab(tab);
            }
        }

        private static RibbonTabDefinition BuildCompleteDefinition(RibbonTabDefinition baseTab, RibbonTabDefinition tab)
        {
            // Null arrives here only from the context group merge, where an unmatched Default tab
            // is passed straight through.
            if (baseTab == null)
                return tab;

            // An override tab with no groups returns the base tab, so the override's Visible value
            // is not applied either.
            if (tab.Groups.Count == 0)
                return baseTab;

            // Name and caption come from the base tab, visibility from the override.
            RibbonTabDefinition result = new RibbonTabDefinition(baseTab.Name, baseTab.Caption);
            result.Visible = tab.Visible;

            List<RibbonGroupDefinition> baseGroups = new List<RibbonGroupDefinition>(
                baseTab.Groups);
            // Groups follow the same rules as top-level tabs: an unmatched Default or Replace
            // group is dropped, and an Add group is always appended.
            foreach (RibbonGroupDefinition group in tab.Groups)
            {
                if (group.Placement == PlacementType.Default)
                {
                    RibbonGroupDefinition baseGroup = baseGroups.FirstOrDefault(
                        x => x.Name == group.Name);
                    if (baseGroup != null)
                    {
                        baseGroups.Remove(baseGroup);

                        result.AddGroup(BuildCompleteDefinition(baseGroup, group));
                    }
                }
                else if (group.Placement == PlacementType.Add)
                {
                    result.AddGroup(group);
                }
                else if (group.Placement == PlacementType.Replace)
                {
                    RibbonGroupDefinition baseGroup = baseGroups.FirstOrDefault(
                        x => x.Name == group.Name);
                    if (baseGroup != null)
                    {
                        baseGroups.Remove(baseGroup);

                        result.AddGroup(group);
                    }
                }
                else if (group.Placement == PlacementType.Remove)
                {
                    RibbonGroupDefinition baseGroup = baseGroups.FirstOrDefault(
                        x => x.Name == group.Name);
                    if (baseGroup != null)
                        baseGroups.Remove(baseGroup);
                }
            }
            foreach (RibbonGroupDefinition group in baseGroups)
            {
                result.AddGroup(group);
            }
            return result;
        }

        private static RibbonGroupDefinition BuildCompleteDefinition(RibbonGroupDefinition baseGroup, RibbonGroupDefinition group)
        {
            // An override group with no items means the base group is used whole, including its
            // own Visible value.
            if (group.Items.Count == 0)
                return baseGroup;

            // Name, caption, dialog action and layout come from the base group, visibility from
            // the override.
            RibbonGroupDefinition result = new RibbonGroupDefinition(
                baseGroup.Name, baseGroup.Caption, baseGroup.DialogAction, baseGroup.Layout);
            result.Visible = group.Visible;

            List<RibbonItemDefinition> baseItems = new List<RibbonItemDefinition>(
                baseGroup.Items);
            foreach (RibbonItemDefinition item in group.Items)
            {
                if (item.Placement == PlacementType.Default)
                {
                    // Default keeps the base item object, not the override one, so the override
                    // item only moves the base item ahead of the leftovers. Example: base [X, Y]
                    // and override [Y Default] give [base Y, X], and the override Y's caption and
                    // visibility are not used.
                    RibbonItemDefinition baseItem = baseItems.FirstOrDefault(
                        x => x.Name == item.Name);
                    if (baseItem != null)
                    {
                        baseItems.Remove(baseItem);
                        result.AddItem(baseItem);
                    }
                }
                else if (item.Placement == PlacementType.Add)
                {
                    result.AddItem(item);
                }
                else if (item.Placement == PlacementType.Replace)
                {
                    RibbonItemDefinition baseItem = baseItems.FirstOrDefault(
                        x => x.Name == item.Name);
                    if (baseItem != null)
                    {
                        baseItems.Remove(baseItem);
                        // Replace is the only way to put an override item's own properties in
                        // place of a base item's.
                        result.AddItem(item);
                    }
                }
                else if (item.Placement == PlacementType.Remove)
                {
                    RibbonItemDefinition baseItem = baseItems.FirstOrDefault(
                        x => x.Name == item.Name);
                    if (baseItem != null)
                        baseItems.Remove(baseItem);
                }
            }
            // Unmatched base items follow in their base order.
            foreach (RibbonItemDefinition item in baseItems)
            {
                result.AddItem(item);
            }
            return result;
        }
    }
}
