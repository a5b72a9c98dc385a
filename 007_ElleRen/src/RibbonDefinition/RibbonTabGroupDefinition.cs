/*
 * Describes a context tab group: a name, caption and color plus an ordered list of tabs, with a
 * placement marker set by the differential builder. The builder uses Name as the key for matching
 * and treats Caption, Color and Tabs as content.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.RibbonDefinition
{
    public class RibbonTabGroupDefinition
    {
        private String name;
        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        private String caption;
        public String Caption
        {
            get
            {
                return this.caption;
            }
            set
            {
                this.caption = value;
            }
        }

        /// <summary>
        /// A System.Drawing.Color value, so it is copied on assignment; its equality also considers
        /// whether it is a named color.
        /// </summary>
        private Color color;
        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }
        /// <summary>
        /// Tabs returns this list itself; AddTab and RemoveTab are thin wrappers over it.
        /// </summary>
        private List<RibbonTabDefinition> tabs = new List<RibbonTabDefinition>();
        public List<RibbonTabDefinition> Tabs
        {
            get
            {
                return this.tabs;
            }
        }

        private PlacementType placement = PlacementType.Default;
        public PlacementType Placement
        {
            get
            {
                return this.placement;
            }
            set
            {
                this.placement = value;
            }
        }
        /// <summary>
        /// Starts with no tabs and with Placement Default.
        /// </summary>
        public RibbonTabGroupDefinition(String name, String caption, Color color)
        {
            this.name = name;
            this.caption = caption;
            this.color = color;
        }

        public void AddTab(RibbonTabDefinition tab)
        {
            this.tabs.Add(tab);
        }

        public void RemoveTab(RibbonTabDefinition tab)
        {
            this.tabs.Remove(tab);
        }
    }
}
