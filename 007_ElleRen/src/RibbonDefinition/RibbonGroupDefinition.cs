/*
 * Holds one ribbon group: its name, caption, optional dialog action, layout, visibility, placement
 * marker and an ordered list of items. The differential builder compares groups on Name, Visible,
 * Caption, DialogAction and Items, and copies them through the constructor plus Visible and
 * Placement.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.RibbonDefinition
{
    public class RibbonGroupDefinition
    {
        private String name;
        /// <summary>
        /// Not set by the constructor and not copied into the builder's group copies, so it is null
        /// there.
        /// </summary>
        private String imageKey;
        private String caption;
        private UIActionDefinition dialogAction;
        /// <summary>
        /// Created once per group; Items exposes this same list, so callers can change it directly
        /// as well as through AddItem and RemoveItem.
        /// </summary>
        private List<RibbonItemDefinition> items = new List<RibbonItemDefinition>();
        private bool visible = true;
        /// <summary>
        /// Stays Default until the differential builder marks the group as Add or Remove.
        /// </summary>
        private PlacementType placement = PlacementType.Default;
        private GarreTix.Ribbon.RibbonControl.RibbonGroupLayout layout;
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
        public String ImageKey
        {
            get
            {
                return this.imageKey;
            }
            set
            {
                this.imageKey = value;
            }
        }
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
        public UIActionDefinition DialogAction
        {
            get
            {
                return this.dialogAction;
            }
            set
            {
                this.dialogAction = value;
            }
        }
        public GarreTix.Ribbon.RibbonControl.RibbonGroupLayout Layout
        {
            get
            {
                return this.layout;
            }
            set
            {
                this.layout = value;
            }
        }
        public List<RibbonItemDefinition> Items
        {
            get
            {
                return this.items;
            }
        }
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
        /// Visible starts as true, ImageKey as null and the item list empty.
        /// </summary>
        public RibbonGroupDefinition(String name, String caption, UIActionDefinition dialogAction, GarreTix.Ribbon.RibbonControl.RibbonGroupLayout layout)
        {
            this.name = name;
            this.caption = caption;
            this.dialogAction = dialogAction;
            this.layout = layout;

        }

        public void AddItem(RibbonItemDefinition item)
        {
            this.items.Add(item);
        }

        /// <summary>
        /// List.Remove drops only the first matching entry and does nothing if the item is absent.
        /// </summary>
        public void RemoveItem(RibbonItemDefinition item)
        {
            this.items.Remove(item);
        }
    }
}
