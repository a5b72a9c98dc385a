/*
 * Describes one ribbon item: its item type, name, caption, action, visibility and placement
 * marker. The type is fixed at construction. The name-based constructor always yields an Action
 * item, while the type-only constructor leaves name, caption and action null.
 */
using System;

namespace ElleRen.RibbonDefinition
{
    public class RibbonItemDefinition
    {
        /// <summary>
        /// There is no setter, so only the constructors can choose the type.
        /// </summary>
        private RibbonItemType type;
        public RibbonItemType Type
        {
            get
            {
                return this.type;
            }
        }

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

        private UIActionDefinition action;
        public UIActionDefinition Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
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
        /// Neither constructor sets it, so it starts as false; only code in the same assembly can
        /// change it.
        /// </summary>
        public bool Important { get; internal set; }

        public RibbonItemDefinition(RibbonItemType ribbonItemType)
        {
            this.type = ribbonItemType;

        }


        /// <summary>
        /// Type is always Action here, and visible defaults to true when the argument is omitted.
        /// </summary>
        public RibbonItemDefinition(String name, String caption, UIActionDefinition action, bool visible = true)
        {
            this.type = RibbonItemType.Action;
            this.name = name;
            this.caption = caption;
            this.action = action;
            this.visible = visible;
        }
    }

    public enum ParameterType
    {
        Element,
        EntityType,
        DiagramType,
        DiagramView,
        CurrentAction
    }
}
