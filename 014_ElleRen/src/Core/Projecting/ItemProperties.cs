/*
 * Adapter that exposes a diagram item's fields for editing in a property grid: each property reads
 * and writes straight through to the wrapped item or its model element, with Category grouping the
 * entries and Browsable(false) hiding the item itself. Nothing is cached, so the grid always shows
 * the item's current state, and the item must be non-null before any property is used.
 */
namespace ElleRen.Core.Projecting
{
    using System.ComponentModel;
    using System.Drawing;
    using ElleRen.Types;

    public class ItemProperties
    {
        private ConcreteDiagramItem item;
        [Browsable(false)]
        public ConcreteDiagramItem Item
        {
            get { return item; }
            set { item = value; }
        }

        [Category("Main")]
        public string Name
        {
            get { return item.Name; }
            set { item.Name = value; }
        }

        [Category("Main")]
        public string Id
        {
            // Id and Visibility edit the model element behind the item rather than the item
            // itself.
            get { return item.ModelElement.CustomID; }
            set { item.ModelElement.CustomID = value; }
        }

        [Category("Main")]
        public string[] Stereotypes
        {
            // ToArray hands out a new array, so edits to it reach the item only when it is
            // assigned back; the setter then replaces the whole list with Clear followed by
            // AddRange.
            get { return item.Stereotypes.ToArray(); }
            set { item.Stereotypes.Clear();
            item.Stereotypes.AddRange( value );}
        }

        [Category("Appearance")]
        public bool ShowID
        {
            get { return item.ShowCustomId; }
            set { item.ShowCustomId = value; }
        }

        [Category("Appearance")]
        public bool ShowParentName
        {
            get { return item.ShowParentName; }
            set { item.ShowParentName = value; }
        }

        [Category("Location")]
        public float X
        {
            get { return item.Bounds.X; }
            // Bounds is a RectangleF struct, so one coordinate is changed by building a new
            // rectangle from the other three; for example, bounds (10, 20, 100, 50) with X set to
            // 5 become (5, 20, 100, 50).
            set { item.Bounds = new RectangleF(value, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height); }
        }

        [Category("Location")]
        public float Y
        {
            get { return item.Bounds.Y; }
            set { item.Bounds = new RectangleF(item.Bounds.X, value, item.Bounds.Width, item.Bounds.Height); }
        }

        [Category("Size")]
        public float Width
        {
            get { return item.Bounds.Width; }
            set { item.Bounds = new RectangleF(item.Bounds.X, item.Bounds.Y, value, item.Bounds.Height); }
        }

        [Category("Size")]
        public float Height
        {
            get { return item.Bounds.Height; }
            set { item.Bounds = new RectangleF(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, value); }
        }

        [Category("Main")]
        public VisibilityType Visibility
        {
            get { return item.ModelElement.Visibility; }
            set { item.ModelElement.Visibility = value; }
        }

        public ItemProperties(ConcreteDiagramItem item)
        {
            this.item = item;
        }
    }
}
