/*
 * Holds one ribbon layout: an ordered list of tabs, a list of context tab groups and a quick
 * access bar.
 */
using System.Collections.Generic;

namespace ElleRen.RibbonDefinition
{
    public class RibbonDefinition
    {
        /// <summary>
        /// These start as empty objects, so a new instance never returns null from its getters
        /// until QuickAccessBar is assigned.
        /// </summary>
        List<RibbonTabDefinition> tabs = new List<RibbonTabDefinition>();
        List<RibbonTabGroupDefinition> contextGroups = new List<RibbonTabGroupDefinition>();
        RibbonQuickAccessBarDefinition quickAccessBar = new RibbonQuickAccessBarDefinition();

        public RibbonQuickAccessBarDefinition QuickAccessBar
        {
            get
            {
                return quickAccessBar;
            }

            set
            {
                quickAccessBar = value;
            }
        }

        /// <summary>
        /// Callers get the live list, so editing it changes this definition directly.
        /// </summary>
        public List<RibbonTabDefinition> Tabs
        {
            get 
            {
                return tabs;
            }
        }

        public List<RibbonTabGroupDefinition> ContextGroups
        {
            get 
            {
                return contextGroups;
            }
        }

        public void AddTab(RibbonTabDefinition tab)
        {
            tabs.Add(tab);
        }

        public void RemoveTab(RibbonTabDefinition tab)
        {
            // List.Remove drops only the first matching entry and does nothing when the tab is
            // absent.
            tabs.Remove(tab);
        }

        public void AddContextTabGroup(RibbonTabGroupDefinition tabGroup)
        {
            contextGroups.Add(tabGroup);
        }

        public void RemoveContextTabGroup(RibbonTabGroupDefinition tabGroup)
        {
            contextGroups.Remove(tabGroup);
        }
    }
}
