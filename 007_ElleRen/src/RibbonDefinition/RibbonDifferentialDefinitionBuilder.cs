/*
 * Builds a ribbon definition that records only how one RibbonDefinition differs from a base one.
 * BuildDifferentialDefinition walks the context tab groups and the tabs. It pairs each entry with
 * a still-unmatched base entry of the same Name and labels it Same, Added or Different. Different
 * entries recurse through GetDifferentialTabGroupDefinition, GetDifferentialTabDefinition and
 * GetDifferentialGroupDefinition down to items, and base entries left unpaired at each level
 * become Remove markers. The AreEqual overloads give a deep, order-sensitive equality, used both
 * to skip unchanged lists and to choose Same or Different. Added entries are the target's own
 * objects with Placement set to Add, so the input definition is changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition
{
    public class RibbonDifferentialDefinitionBuilder
    {
        /// <summary>
        /// Reference being diffed against; its lists are copied before matching, and its objects
        /// are only read, never modified here.
        /// </summary>
        private RibbonDefinition baseDefinition;
        /// <summary>
        /// Target definition; entries classified Added are put into the result as these same
        /// instances, with Placement overwritten.
        /// </summary>
        private RibbonDefinition definition;

        public RibbonDifferentialDefinitionBuilder(RibbonDefinition baseDefinition, RibbonDefinition definition)
        {
            this.baseDefinition = baseDefinition;
            this.definition = definition;
        }

        /// <summary>
        /// Returns a new RibbonDefinition whose context groups and tabs carry Placement markers:
        /// Default for kept or changed entries, Add for new ones, Remove for dropped ones. Example:
        /// base tabs [Home, View] and target tabs [Home, Insert] with Home unchanged give Home
        /// (Default, no groups), Insert (Add, full content), then View (Remove).
        /// </summary>
        public RibbonDefinition BuildDifferentialDefinition()
        {
            //Zbuduj definicję tylko z różnic

            RibbonDefinition result = new RibbonDefinition();

            // The quick access bar is not compared; the target's bar is placed in the result as
            // is.
            result.QuickAccessBar = this.definition.QuickAccessBar;

            // The list check compares by position, so a pure reordering also enters this branch;
            // when the lists are equal, the result gets no context groups at all.
            if (!this.AreEqual(this.definition.ContextGroups, this.baseDefinition.ContextGroups))
            {
                // Working copy of the base list: each match is taken out of it, and whatever is
                // left after the loop had no same-name entry in the target and becomes a removal.
                List<RibbonTabGroupDefinition> remainingTabGroups = new List<RibbonTabGroupDefinition>(this.baseDefinition.ContextGroups);
                foreach (RibbonTabGroupDefinition tabGroup in this.definition.ContextGroups)
                {
                    RibbonTabGroupDefinition foundTabGroup = null;
                    DifferenceType type = this.GetDifferenceType(tabGroup, remainingTabGroups, out foundTabGroup);
                    if (foundTabGroup != null)
                    {
                        // Taking the match out stops it from pairing twice: two target groups
                        // named X pair in turn with the first and second base groups named X, and
                        // a third one becomes Added.
                        remainingTabGroups.Remove(foundTabGroup);
                    }
                    // A Same entry becomes a header-only copy with Placement Default; its tabs are
                    // not copied, since deep equality already found nothing below it changed.
                    if (type == DifferenceType.Same)
                    {
                        //Nic się nie zmieniło
                        result.AddContextTabGroup(new RibbonTabGroupDefinition(tabGroup.Name, tabGroup.Caption, tabGroup.Color) { Placement = PlacementType.Default });

                    }
                    else if (type == DifferenceType.Added)
                    {
                        //To jest nowe
                        tabGroup.Placement = PlacementType.Add;
                        // Added keeps the whole subtree, because the target's own object is
                        // inserted after its Placement is overwritten.
                        result.AddContextTabGroup(tabGroup);

                    }
                    else if (type == DifferenceType.Different)
                    {
                        //Różni się zawartością
                        result.AddContextTabGroup(this.GetDifferentialTabGroupDefinition(tabGroup, foundTabGroup));

                    }
                }
                //Usunięte?
                foreach (RibbonTabGroupDefinition tabGroup in remainingTabGroups)
                {
                    // Removal markers carry only Name, Caption and Color; the base group's tabs
                    // are not listed.
                    result.AddContextTabGroup(new RibbonTabGroupDefinition(tabGroup.Name, tabGroup.Caption, tabGroup.Color) { Placement = PlacementType.Remove });
                }
            }


            // Tabs get the same treatment as context groups above, with Visible carried into each
            // copy.
            if (!this.AreEqual(this.definition.Tabs, this.baseDefinition.Tabs))
            {
                List<RibbonTabDefinition> remainingTabs = new List<RibbonTabDefinition>(this.baseDefinition.Tabs);
                foreach (RibbonTabDefinition tab in this.definition.Tabs)
                {
                    RibbonTabDefinition foundTab = null;
                    DifferenceType type = this.GetDifferenceType(tab, remainingTabs, out foundTab);
                    if (foundTab != null)
                    {
                        remainingTabs.Remove(foundTab);
                    }
                    if (type == DifferenceType.Same)
                    {
                        //Nic się nie zmieniło
                        result.AddTab(new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Default });

                    }
                    else if (type == DifferenceType.Added)
                    {
                        //To jest nowa zakładka
                        tab.Placement = PlacementType.Add;
                        result.AddTab(tab);

                    }
                    else if (type == DifferenceType.Different)
                    {
                        //Różni się zawartością
                        result.AddTab(this.GetDifferentialTabDefinition(tab, foundTab));

                    }
                }
                //Usunięte?
                foreach (RibbonTabDefinition tab in remainingTabs)
                {
                    result.AddTab(new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Remove });
                }
            }
            // Context groups are added before tabs, and within each list the entries in target
            // order come before the removals.
            return result;
        }

        /// <summary>
        /// Called only for pairs classified Different, so baseTabGroup is a non-null same-name
        /// match. If only Caption or Color differ, the tab lists are equal and a bare header with
        /// Default is returned, carrying the target's Caption and Color.
        /// </summary>
        private RibbonTabGroupDefinition GetDifferentialTabGroupDefinition(RibbonTabGroupDefinition tabGroup, RibbonTabGroupDefinition baseTabGroup)
        {
            if (!this.AreEqual(tabGroup.Tabs, baseTabGroup.Tabs))
            {

                RibbonTabGroupDefinition result = new RibbonTabGroupDefinition(tabGroup.Name, tabGroup.Caption, tabGroup.Color) { Placement = PlacementType.Default };
                List<RibbonTabDefinition> remainingTabs = new List<RibbonTabDefinition>(baseTabGroup.Tabs);
                foreach (RibbonTabDefinition tab in tabGroup.Tabs)
                {
                    RibbonTabDefinition foundTab = null;
                    DifferenceType type = this.GetDifferenceType(tab, remainingTabs, out foundTab);
                    if (foundTab != null)
                    {
                        remainingTabs.Remove(foundTab);
                    }
                    if (type == DifferenceType.Same)
                    {
                        //Nic się nie zmieniło
                        result.AddTab(new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Default });

                    }
                    else if (type == DifferenceType.Added)
                    {
                        //To jest nowa zakładka
                        tab.Placement = PlacementType.Add;
                        result.AddTab(tab);

                    }
                    else if (type == DifferenceType.Different)
                    {
                        //Różni się zawartością
                        result.AddTab(this.GetDifferentialTabDefinition(tab, foundTab));

                    }
                }
                //Usunięte?
                foreach (RibbonTabDefinition tab in remainingTabs)
                {
                    // Unlike the top-level removals, this copy does not set Visible, so it keeps
                    // the constructor default of true.
                    result.AddTab(new RibbonTabDefinition(tab.Name, tab.Caption) { Placement = PlacementType.Remove });
                }
                return result;
            }
            else
            {
                return new RibbonTabGroupDefinition(tabGroup.Name, tabGroup.Caption, tabGroup.Color) { Placement = PlacementType.Default };
            }
        }

        /// <summary>
        /// Deep, position-by-position comparison: the counts must match and each pair at the same
        /// index must be equal. Example: [A, B] against [B, A] is unequal even when A and B
        /// themselves match.
        /// </summary>
        private bool AreEqual(List<RibbonTabGroupDefinition> tabGroups1, List<RibbonTabGroupDefinition> tabGroups2)
        {
            if (tabGroups1.Count != tabGroups2.Count) return false;

            for (int i = 0; i < tabGroups1.Count; i++)
            {

                RibbonTabGroupDefinition tabGroup1 = tabGroups1[i];
                RibbonTabGroupDefinition tabGroup2 = tabGroups2[i];

                if (!this.AreEqual(tabGroup1, tabGroup2)) return false;
            }
            return true;

        }
        /// <summary>
        /// Placement is not compared, so an earlier Add or Remove marking does not affect equality.
        /// </summary>
        private bool AreEqual(RibbonTabGroupDefinition tabGroup1, RibbonTabGroupDefinition tabGroup2)
        {
            if (tabGroup1.Name != tabGroup2.Name) return false;

            // System.Drawing.Color equality also checks whether a color is a named or known color,
            // so Color.Red and Color.FromArgb(255, 0, 0) count as different here.
            if (tabGroup1.Color != tabGroup2.Color) return false;

            if (tabGroup1.Caption != tabGroup2.Caption) return false;

            if (!this.AreEqual(tabGroup1.Tabs, tabGroup2.Tabs)) return false;

            return true;
        }
        /// <summary>
        /// Diffs one tab against its same-name base tab down to groups. When the group lists are
        /// equal, the difference lies only in Caption or Visible, and a header copy carrying the
        /// target's values is returned.
        /// </summary>
        private RibbonTabDefinition GetDifferentialTabDefinition(RibbonTabDefinition tab, RibbonTabDefinition baseTab)
        {
            if (!this.AreEqual(tab.Groups, baseTab.Groups))
            {

                RibbonTabDefinition result = new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Default };
                List<RibbonGroupDefinition> remainingGroups = new List<RibbonGroupDefinition>(baseTab.Groups);
                foreach (RibbonGroupDefinition group in tab.Groups)
                {
                    RibbonGroupDefinition foundGroup = null;
                    DifferenceType type = this.GetDifferenceType(group, remainingGroups, out foundGroup);
                    if (foundGroup != null)
                    {
                        remainingGroups.Remove(foundGroup);
                    }
                    if (type == DifferenceType.Same)
                    {
                        //Nic się nie zmieniło
                        result.AddGroup(new RibbonGroupDefinition(group.Name, group.Caption, group.DialogAction, group.Layout) { Visible = group.Visible, Placement = PlacementType.Default });

                    }
                    else if (type == DifferenceType.Added)
                    {
                        //To jest nowe
                        group.Placement = PlacementType.Add;
                        result.AddGroup(group);

                    }
                    else if (type == DifferenceType.Different)
                    {
                        //Różni się zawartością
                        result.AddGroup(this.GetDifferentialGroupDefinition(group, foundGroup));

                    }
                }
                //Usunięte?
                foreach (RibbonGroupDefinition group in remainingGroups)
                {
                    result.AddGroup(new RibbonGroupDefinition(group.Name, group.Caption, group.DialogAction, group.Layout) { Visible = group.Visible, Placement = PlacementType.Remove });
                }
                return result;
            }
            else
            {
                return new RibbonTabDefinition(tab.Name, tab.Caption) { Visible = tab.Visible, Placement = PlacementType.Default };
            }
        }

        /// <summary>
        /// Diffs one group's items against its base group. There is no Different branch, because
        /// item matching yields only Added or Same.
        /// </summary>
        private RibbonGroupDefinition GetDifferentialGroupDefinition(RibbonGroupDefinition group, RibbonGroupDefinition baseGroup)
        {
            // When only the group's own Caption, Visible or DialogAction differ, the item lists
            // are equal and the else branch returns a header copy with the target's values.
            if (!this.AreEqual(group.Items, baseGroup.Items))
            {

                RibbonGroupDefinition result = new RibbonGroupDefinition(group.Name, group.Caption, group.DialogAction, group.Layout) { Visible = group.Visible, Placement = PlacementType.Default };
                List<RibbonItemDefinition> remainingItems = new List<RibbonItemDefinition>(baseGroup.Items);
                foreach (RibbonItemDefinition item in group.Items)
                {
                    RibbonItemDefinition foundItem = null;
                    DifferenceType type = this.GetDifferenceType(item, remainingItems, out foundItem);
                    if (foundItem != null)
                    {
                        remainingItems.Remove(foundItem);
                    }
                    // Items matched by name land here even if Caption, Visible or Type changed.
                    // The copy is rebuilt through the action constructor, so its Type is Action
                    // and its Visible comes from the target item.
                    if (type == DifferenceType.Same)
                    {
                        //Nic się nie zmieniło
                        result.AddItem(new RibbonItemDefinition(item.Name, item.Caption, item.Action, true) { Visible = item.Visible, Placement = PlacementType.Default });

                    }
                    else if (type == DifferenceType.Added)
                    {
                        //To jest nowe
                        item.Placement = PlacementType.Add;
                        result.AddItem(item);

                    }
                }
                //Usunięte?
                foreach (RibbonItemDefinition item in remainingItems)
                {
                    // Removed items are also rebuilt through the action constructor, keeping Name,
                    // Caption, Action and Visible.
                    result.AddItem(new RibbonItemDefinition(item.Name, item.Caption, item.Action, true) { Visible = item.Visible, Placement = PlacementType.Remove });
                }
                return result;
            }
            else
            {
                return new RibbonGroupDefinition(group.Name, group.Caption, group.DialogAction, group.Layout) { Visible = group.Visible, Placement = PlacementType.Default };
            }
        }

        /// <summary>
        /// Items are matched by Name only and are never reported as Different.
        /// </summary>
        private DifferenceType GetDifferenceType(RibbonItemDefinition item, List<RibbonItemDefinition> remainingItems, out RibbonItemDefinition foundItem)
        {
            foundItem = remainingItems.FirstOrDefault(x => x.Name == item.Name);
            if (foundItem == null) return DifferenceType.Added;

            return DifferenceType.Same;
        }

        /// <summary>
        /// Matching is by Name; a match is Same only when AreEqual finds it deeply equal, otherwise
        /// Different. Names compare with string ==, so two null names also match.
        /// </summary>
        private DifferenceType GetDifferenceType(RibbonGroupDefinition group, List<RibbonGroupDefinition> remainingGroups, out RibbonGroupDefinition foundGroup)
        {
            foundGroup = remainingGroups.FirstOrDefault(x => x.Name == group.Name);
            if (foundGroup == null) return DifferenceType.Added;

            if (this.AreEqual(group, foundGroup)) return DifferenceType.Same;
            else return DifferenceType.Different;
        }

        private DifferenceType GetDifferenceType(RibbonTabDefinition tab, List<RibbonTabDefinition> remainingTabs, out RibbonTabDefinition foundTab)
        {
            foundTab = remainingTabs.FirstOrDefault(x => x.Name == tab.Name);
            if (foundTab == null) return DifferenceType.Added;

            if (this.AreEqual(tab, foundTab)) return DifferenceType.Same;
            else return DifferenceType.Different;
        }

        private DifferenceType GetDifferenceType(RibbonTabGroupDefinition tabGroup, List<RibbonTabGroupDefinition> remainingTabGroups, out RibbonTabGroupDefinition foundTabGroup)
        {
            foundTabGroup = remainingTabGroups.FirstOrDefault(x => x.Name == tabGroup.Name);
            if (foundTabGroup == null) return DifferenceType.Added;

            if (this.AreEqual(tabGroup, foundTabGroup)) return DifferenceType.Same;
            else return DifferenceType.Different;
        }

        /// <summary>
        /// Same positional rule as the list comparison for context tab groups.
        /// </summary>
        private bool AreEqual(List<RibbonTabDefinition> tabs1, List<RibbonTabDefinition> tabs2)
        {
            if (tabs1.Count != tabs2.Count) return false;

            for (int i = 0; i < tabs1.Count; i++)
            {

                RibbonTabDefinition tab1 = tabs1[i];
                RibbonTabDefinition tab2 = tabs2[i];

                if (!this.AreEqual(tab1, tab2)) return false;
            }
            return true;

        }

        /// <summary>
        /// Menu and Placement take no part in the comparison.
        /// </summary>
        private bool AreEqual(RibbonTabDefinition tab1, RibbonTabDefinition tab2)
        {
            if (tab1.Name != tab2.Name) return false;

            if (tab1.Visible != tab2.Visible) return false;

            if (tab1.Caption != tab2.Caption) return false;

            if (!this.AreEqual(tab1.Groups, tab2.Groups)) return false;

            return true;
        }

        private bool AreEqual(List<RibbonGroupDefinition> groups1, List<RibbonGroupDefinition> groups2)
        {
            if (groups1.Count != groups2.Count) return false;

            for (int i = 0; i < groups1.Count; i++)
            {

                RibbonGroupDefinition group1 = groups1[i];
                RibbonGroupDefinition group2 = groups2[i];

                if (!this.AreEqual(group1, group2)) return false;
            }
            return true;

        }

        /// <summary>
        /// Layout, ImageKey and Placement are not compared.
        /// </summary>
        private bool AreEqual(RibbonGroupDefinition group1, RibbonGroupDefinition group2)
        {
            if (group1.Name != group2.Name) return false;

            if (group1.Visible != group2.Visible) return false;

            if (group1.Caption != group2.Caption) return false;

            // The object casts force a reference comparison: two separate UIActionDefinition
            // instances count as different even if their contents match, while two nulls are
            // equal.
            if ((object)group1.DialogAction != (object)group2.DialogAction) return false;

            if (!this.AreEqual(group1.Items, group2.Items)) return false;

            return true;
        }

        /// <summary>
        /// Items are compared inline by Name, Visible, Caption and Type; Action, Important and
        /// Placement are ignored.
        /// </summary>
        private bool AreEqual(List<RibbonItemDefinition> items1, List<RibbonItemDefinition> items2)
        {
            if (items1.Count != items2.Count) return false;

            for (int i = 0; i < items1.Count; i++)
            {

                RibbonItemDefinition item1 = items1[i];
                RibbonItemDefinition item2 = items2[i];

                if (item1.Name != item2.Name) return false;

                if (item1.Visible != item2.Visible) return false;

                if (item1.Caption != item2.Caption) return false;

                if (item1.Type != item2.Type) return false;

            }
            return true;

        }
    }
}
