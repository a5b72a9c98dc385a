/*
 * One titled section of the diagram menu: its items, whether it is shown, and the rectangles
 * DiagramChoiceControl.Calculate writes for it each layout. The filter switches Visible, and paint
 * draws a group flagged IsFixed at its unscrolled position, on top of the others and outlined.
 * AddItem also tags each item with the group's name, so a search for the group's name finds all of
 * its items.
 */
namespace ElleRen.Controls.NewDiagramMenu
{
    using System.Collections.Generic;
    using System.Drawing;

    public class DiagramMenuGroup
    {
        /// <summary>
        /// When true, the group stays put while the others scroll beneath it.
        /// </summary>
        public bool IsFixed
        {
            get
            {
                return isFixed;
            }

            set
            {
                isFixed = value;
            }
        }

        /// <summary>
        /// Title strip and full extent in client coordinates, set by the layout; they are
        /// Rectangle.Empty while the group is hidden.
        /// </summary>
        public Rectangle TitleBounds
        {
            get
            {
                return titleBounds;
            }

            set
            {
                titleBounds = value;
            }
        }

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

        /// <summary>
        /// The list can be replaced only from inside this class; AddItem adds to it and tags each
        /// item.
        /// </summary>
        public List<DiagramMenuItem> Items
        {
            get
            {
                return items;
            }

            private set
            { 
                items = value;
            }
        }

        public string Name
        {
            get;
            set;
        }

        /// <summary>The title the menu shows for the group; the name where none is given.</summary>
        public string Caption
        {
            get;
            set;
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

        private List<DiagramMenuItem> items = new List<DiagramMenuItem>();
        private bool visible = true;

        public DiagramMenuGroup()
        {
        }

        public DiagramMenuGroup(string name)
        {
            Name = name;
        }

        public DiagramMenuGroup(string name, string caption) : this(name)
        {
            Caption = caption;
        }

        public void AddItem(DiagramMenuItem diagramMenuItem)
        {
            // The tag is the name at the time of adding, so renaming the group later doesn't reach
            // items already added.
            diagramMenuItem.Tags.Add(Name);
            items.Add(diagramMenuItem);
        }

        private bool isFixed = false;
        private Rectangle titleBounds = new Rectangle();
        private Rectangle bounds = new Rectangle();
    }
}
