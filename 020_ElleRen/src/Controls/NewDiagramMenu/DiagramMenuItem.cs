/*
 * One tile of the diagram menu: a caption, an icon, the DiagramType to create, and search tags.
 * The layout writes Bounds and the filter sets Visible. The constructors build the DiagramType
 * from a type and an optional subtype, given either as a Type or as a string. ContainsTag lets the
 * search match any tag by substring without regard to case.
 */
namespace ElleRen.Controls.NewDiagramMenu
{
    using ElleRen.Core.Projecting;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class DiagramMenuItem
    {
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Searched by ContainsTag. DiagramMenuGroup.AddItem adds the group name here.
        /// </summary>
        public List<string> Tags
        {
            get
            {
                return tags;
            }

            set
            { tags = value;
            }
        }

        public DiagramType DiagramType
        {
            get;
            set;
        }

        /// <summary>
        /// Set by the layout in client coordinates; Rectangle.Empty while the item is hidden.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }

            set
            {
                bounds = value;
            }
        }

        public Image Icon
        {
            get
            {
                return icon;
            }

            set
            {
                icon = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }

            set
            {
                visible = value;
            }
        }

        public DiagramMenuItem(string name, Type diagramType, Type diagramSubType)
        {
            this.name = name;
            this.DiagramType = new DiagramType(diagramType, diagramSubType);
        }

        public DiagramMenuItem(string name, Type diagramType)
        {
            this.name = name;
            this.DiagramType = new DiagramType(diagramType);
        }

        public DiagramMenuItem(string name, Type diagramType, Image icon)
            : this(name, diagramType)
        {
            this.icon = icon;
        }

        public DiagramMenuItem(string name, Type diagramType, Type diagramSubType, Image icon)
            : this(name, diagramType, diagramSubType)
        {
            this.icon = icon;
        }

        public DiagramMenuItem(string name, Type diagramType, string diagramSubType)
        {
            this.name = name;
            this.DiagramType = new DiagramType(diagramType, diagramSubType);
        }

        public DiagramMenuItem(string name, Type diagramType, string diagramSubType, Image icon) : this(name, diagramType, diagramSubType)
        {
            this.icon = icon;
        }
        /// <summary>
        /// Takes the bounds, type, icon and name; tags start empty and the item starts visible.
        /// </summary>
        public DiagramMenuItem(DiagramMenuItem diagramMenuItem)
        {
            bounds = diagramMenuItem.bounds;
            DiagramType = diagramMenuItem.DiagramType;
            icon = diagramMenuItem.icon;
            name = diagramMenuItem.name;
        }


        private List<string> tags = new List<string>();

        private string name;
        private Rectangle bounds = new Rectangle();
        private Image icon;
        private bool visible = true;

        /// <summary>
        /// Trims and lowercases both sides, then tests for a substring, so " class " matches a tag
        /// "Class Diagrams". Empty text matches as soon as there is at least one tag.
        /// </summary>
        public bool ContainsTag(string text)
        {
            text = text.Trim().ToLower();

            foreach (string tag in tags)
            {
                if (tag.ToLower().Trim().Contains(text))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
