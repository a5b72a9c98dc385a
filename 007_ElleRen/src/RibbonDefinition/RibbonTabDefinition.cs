/*
 * Describes one ribbon tab: a name, a caption, visibility, a placement marker, an ordered list of
 * groups and an optional classic menu. Menu is not compared by the differential builder. It is
 * also not carried into the builder's copies, which are built from Name and Caption only.
 */
using GarreTix.Ribbon.ClassicMenu;
using Menu = GarreTix.Ribbon.ClassicMenu.Menu;
using System;
using System.Collections.Generic;

namespace ElleRen.RibbonDefinition
{
    public class RibbonTabDefinition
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
        /// Groups returns this list itself, so it can be changed without going through AddGroup or
        /// RemoveGroup.
        /// </summary>
        private List<RibbonGroupDefinition> groups = new List<RibbonGroupDefinition>();
        public List<RibbonGroupDefinition> Groups
        {
            get
            {
                return this.groups;
            }
        }

        private bool visible = true;
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
            }
        }

        /// <summary>
        /// Stays Default until the differential builder sets Add or Remove.
        /// </summary>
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

        private Menu menu;
        public Menu Menu
        {
            get
            {
                return this.menu;
            }
            set
            {
                this.menu = value;
            }
        }

        /// <summary>
        /// Groups starts empty, Visible true and Menu null.
        /// </summary>
        public RibbonTabDefinition(String name, String caption)
        {
            this.name = name;
            this.caption = caption;
        }

        public void AddGroup(RibbonGroupDefinition group)
        {
            this.groups.Add(group);
        }

        public void RemoveGroup(RibbonGroupDefinition group)
        {
            this.groups.Remove(group);
        }
    }
}
