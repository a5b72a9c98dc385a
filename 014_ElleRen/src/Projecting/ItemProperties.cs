using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Commands;
using ElleRen.Utils;

namespace ElleRen.Projecting
{
    /// <summary>
    /// Properties of a diagram item.
    /// </summary>
    public class ItemProperties
    {
        ConcreteDiagramItem item;
        [Browsable(false)]
        public ConcreteDiagramItem Item
        {
            get { return item; }
            set { item = value; }
        }

        /// <summary>
        /// Name of the diagram item.
        /// </summary>
        [Category("Main")]
        public string Name
        {
            // Every property reads and writes the wrapped item directly, so changes take effect at
            // once, with no command and no undo step.
            get { return item.Name; }
            set { item.Name = value; }
        }

        /// <summary>
        /// Custom id of the diagram item,
        /// </summary>
        [Category("Main")]
        public string Id
        {
            // The custom id and visibility live on the underlying diagram item, not on the
            // concrete item.
            get { return item.DiagramItem.CustomID; }
            set { item.DiagramItem.CustomID = value; }
        }

        /// <summary>
        /// Stereotypes of the diagram item.
        /// </summary>
        [Category("Main")]
        public string[] Stereotypes
        {
            get { return item.Stereotypes.ToArray(); }
            // The list is cleared, then filled; a null array makes AddRange throw after the old
            // stereotypes are already gone.
            set { item.Stereotypes.Clear(); item.Stereotypes.AddRange(value); }
        }

        /// <summary>
        /// Are IDs shown for this element?
        /// </summary>
        [Category("Appearance")]
        public bool ShowID
        {
            get { return item.ShowCustomId; }
            set { item.ShowCustomId = value; }
        }

        /// <summary>
        /// Are parent element’s names shown for this element?
        /// </summary>
        [Category("Appearance")]
        public bool ShowParentName
        {
            get { return item.ShowParentName; }
            set { item.ShowParentName = value; }
        }

        /// <summary>
        /// X coordinate of the item.
        /// </summary>
        [Category("Location")]
        public float X
        {
            get { return item.Bounds.X; }
            // RectangleF is a value type, so the whole rectangle is rebuilt and assigned; changing
            // one field of the returned copy would not change the item.
            set { item.Bounds = new RectangleF(value, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height); }
        }

        /// <summary>
        /// Y coordinate of the item.
        /// </summary>
        [Category("Location")]
        public float Y
        {
            get { return item.Bounds.Y; }
            set { item.Bounds = new RectangleF(item.Bounds.X, value, item.Bounds.Width, item.Bounds.Height); }
        }

        /// <summary>
        /// Width of the item.
        /// </summary>
        [Category("Size")]
        public float Width
        {
            get { return item.Bounds.Width; }
            set { item.Bounds = new RectangleF(item.Bounds.X, item.Bounds.Y, value, item.Bounds.Height); }
        }

        /// <summary>
        /// Height of the item.
        /// </summary>
        [Category("Size")]
        public float Height
        {
            get { return item.Bounds.Height; }
            set { item.Bounds = new RectangleF(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, value); }
        }

        /// <summary>
        /// Visibility.
        /// </summary>
        [Category("Main")]
        public VisibilityModifier Visibility
        {
            get { return item.DiagramItem.Visibility; }
            set { item.DiagramItem.Visibility = value; }
        }

        /// <summary>
        /// Creates a new instance of the item properties.
        /// </summary>
        /// <param name="item"></param>
        public ItemProperties(ConcreteDiagramItem item)
        {
            this.item = item;
        }


    }
}
