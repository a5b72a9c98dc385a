using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Resources;

using GarreTix.Ribbon.RibbonControl;

namespace ElleRen.RibbonDefinition
{
    /// <summary>
    /// Describes one button group inside a tab. It holds items in insertion order, a layout, and an
    /// optional dialog launcher action. DialogAction may be null, since nothing here requires it.
    /// </summary>
    public class RibbonGroupDefinition
    {
        private string name;
        private string caption;
        private UIActionDefinition dialogAction;
        private RibbonGroupLayout layout;
        private List<RibbonItemDefinition> items = new List<RibbonItemDefinition>();
        /// <summary>
        /// Groups, tabs and items all start visible, because the field initializers run before the
        /// constructor body.
        /// </summary>
        private bool visible = true;
        /// <summary>
        /// Unless Placement is set, this keeps the default value of PlacementType. The constructor
        /// does not set it.
        /// </summary>
        private PlacementType placement;

        /// <summary>
        /// Initializes a new instance of the RibbonGroupDefinition class
        /// </summary>
        public RibbonGroupDefinition(string name, string caption, UIActionDefinition dialogAction, RibbonGroupLayout layout)
        {
            this.name = name;
            this.caption = caption;
            this.dialogAction = dialogAction;
            this.layout = layout;
        }

        /// <summary>
        /// Adds a new item to the list of items.
        /// </summary>
        /// <param name="item">Item to add</param>
        public void AddItem(RibbonItemDefinition item)
        {
            // There is no check for null or duplicates, so the same instance can be added twice
            // and will then appear twice.
            items.Add(item);
        }

        /// <summary>
        /// Removes an item from the list of items.
        /// </summary>
        /// <param name="item">Item to remove</param>
        public void RemoveItem(RibbonItemDefinition item)
        {
            // List.Remove uses Equals, which is reference equality unless RibbonItemDefinition
            // overrides it, so a different instance with the same Name is not removed. Only the
            // first occurrence goes, and an item that is not in the list is silently ignored.
            items.Remove(item);
        }

        /// <summary>
        /// Gets or sets the name of this group, used to find and modify groups
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the caption of this group
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Gets or sets the action to run when the dialog launcher in this ribbon group is pressed
        /// </summary>
        public UIActionDefinition DialogAction
        {
            get { return dialogAction; }
            set { dialogAction = value; }
        }

        /// <summary>
        /// Gets or sets the layout of the items in this group
        /// </summary>
        public RibbonGroupLayout Layout
        {
            get { return layout; }
            set { layout = value; }
        }

        /// <summary>
        /// Gets the list of items in this group
        /// </summary>
        public List<RibbonItemDefinition> Items
        {
            // This returns the live list, not a copy. Callers can add, remove or reorder items
            // here without going through AddItem or RemoveItem.
            get { return items; }
        }

        /// <summary>
        /// Gets or sets wheter or not the ribbon group will be visible by default
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Gets or sets the placement of this group
        /// </summary>
        public PlacementType Placement
        {
            get { return placement; }
            set { placement = value; }
        }
    }

    /// <summary>
    /// Describes one ribbon entry. Its kind is fixed at construction and cannot be changed
    /// afterwards; only the other properties are settable.
    /// </summary>
    public class RibbonItemDefinition
    {
        private RibbonItemType type;
        private string name;
        private string caption;
        private UIActionDefinition action;
        private bool visible = true;
        private PlacementType placement;

        /// <summary>
        /// Only the type is set here, so Name, Caption and Action stay null. Use this constructor
        /// for items of a kind that has no name or action, and do not expect a name lookup to find
        /// them.
        /// </summary>
        public RibbonItemDefinition(RibbonItemType ribbonItemType)
        {
            this.type = ribbonItemType;
        }

        /// <summary>
        /// The type is always set to Action. Visible defaults to true, so an item is only left off
        /// the ribbon when false is passed or set later.
        /// </summary>
        public RibbonItemDefinition(string name, string caption, UIActionDefinition action, bool visible = true)
        {
            this.type = RibbonItemType.Action;
            this.name = name;
            this.caption = caption;
            this.action = action;
            this.visible = visible;
        }

        /// <summary>
        /// Gets the type of this item
        /// </summary>
        public RibbonItemType Type
        {
            get { return type; }
        }

        /// <summary>
        /// Gets or sets the name of this item, used to find and modify items
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the caption of this item
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Gets or sets the action of this item
        /// </summary>
        public UIActionDefinition Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// Default true.  If set to false the item won't be added to the ribbon
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Gets or sets the placement of this item
        /// </summary>
        public PlacementType Placement
        {
            get { return placement; }
            set { placement = value; }
        }

        /// <summary>
        /// Outside this assembly this can be read but not set. It starts as false.
        /// </summary>
        public bool Important { get; internal set; }
    }

    /// <summary>
    /// Describes the items shown in the quick access bar. It has no name, caption or visibility of
    /// its own and starts empty.
    /// </summary>
    public class RibbonQuickAccessBarDefinition
    {
        private List<RibbonItemDefinition> items = new List<RibbonItemDefinition>();

        /// <summary>
        /// Initializes a new instance of the RibbonQuickAccessBarDefinition class
        /// </summary>
        public RibbonQuickAccessBarDefinition()
        {
        }

        /// <summary>
        /// Adds a new item to the list of items.
        /// </summary>
        /// <param name="item">Item to add</param>
        public void AddItem(RibbonItemDefinition item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Removes an item from the list of items.
        /// </summary>
        /// <param name="item">Item to remove</param>
        public void RemoveItem(RibbonItemDefinition item)
        {
            // Removal follows the same rules as RibbonGroupDefinition.RemoveItem: it matches by
            // Equals, removes only the first occurrence, and ignores an item that is not present.
            items.Remove(item);
        }

        /// <summary>
        /// Gets the list of items in this ribbon quick access bar
        /// </summary>
        public List<RibbonItemDefinition> Items
        {
            // This returns the live list, so changes made through it bypass AddItem and
            // RemoveItem.
            get { return items; }
        }
    }

    /// <summary>
    /// Describes one ribbon tab made of groups kept in insertion order. Name is the key used to
    /// find and modify tabs, but uniqueness is not enforced here.
    /// </summary>
    public class RibbonTabDefinition
    {
        private string name;
        private string caption;
        private List<RibbonGroupDefinition> groups = new List<RibbonGroupDefinition>();
        private bool visible = true;
        private PlacementType placement;

        /// <summary>
        /// Initializes a new instance of the RibbonTabDefinition class
        /// </summary>
        public RibbonTabDefinition(string name, string caption)
        {
            this.name = name;
            this.caption = caption;
        }

        /// <summary>
        /// Adds a new group to the list of groups.
        /// </summary>
        /// <param name="group">Group to add</param>
        public void AddGroup(RibbonGroupDefinition group)
        {
            // Null and duplicate groups are accepted without checks.
            groups.Add(group);
        }

        /// <summary>
        /// Removes a group from the list of groups.
        /// </summary>
        /// <param name="group">Group to remove</param>
        public void RemoveGroup(RibbonGroupDefinition group)
        {
            // This matches by Equals and removes only the first occurrence. A group that is not in
            // the list leaves the tab unchanged.
            groups.Remove(group);
        }

        /// <summary>
        /// Gets or sets the name of this tab, used to find and modify tabs.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the caption of this tab
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Gets the list of groups in this tab
        /// </summary>
        public List<RibbonGroupDefinition> Groups
        {
            // This returns the live list, not a copy.
            get { return groups; }
        }

        /// <summary>
        /// Gets or sets wheter or not the ribbon tab will be visible by default
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Gets or sets the placement of this tab
        /// </summary>
        public PlacementType Placement
        {
            get { return placement; }
            set { placement = value; }
        }
    }

    /// <summary>
    /// Describes a coloured set of tabs. Unlike tabs, groups and items, a tab group has no Visible
    /// flag.
    /// </summary>
    public class RibbonTabGroupDefinition
    {
        private string name;
        private string caption;
        /// <summary>
        /// Color is a struct, so the constructor and the setter store their own copy of the value.
        /// </summary>
        private Color color;
        private List<RibbonTabDefinition> tabs = new List<RibbonTabDefinition>();
        private PlacementType placement;

        /// <summary>
        /// Initializes a new instance of the RibbonTabGroupDefinition class
        /// </summary>
        public RibbonTabGroupDefinition(string name, string caption, Color color)
        {
            this.name = name;
            this.caption = caption;
            this.color = color;
        }

        /// <summary>
        /// Adds a new tab to the list of tabs.
        /// </summary>
        /// <param name="tab">Tab to add</param>
        public void AddTab(RibbonTabDefinition tab)
        {
            // Null and duplicate tabs are accepted without checks.
            tabs.Add(tab);
        }

        /// <summary>
        /// Removes a tab from the list of tabs.
        /// </summary>
        /// <param name="tab">Tab to remove</param>
        public void RemoveTab(RibbonTabDefinition tab)
        {
            // This matches by Equals and removes only the first occurrence. A tab that is not in
            // the list leaves the tab group unchanged.
            tabs.Remove(tab);
        }

        /// <summary>
        /// Gets or sets the name of this tab group, used to find and modify tab groups
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the caption of this tab group
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Gets or sets the color of this tab group
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Gets the list of tabs in this tab group
        /// </summary>
        public List<RibbonTabDefinition> Tabs
        {
            // This returns the live list, not a copy.
            get { return tabs; }
        }

        /// <summary>
        /// Gets or sets the placement of this tab group
        /// </summary>
        public PlacementType Placement
        {
            get { return placement; }
            set { placement = value; }
        }
    }
}
