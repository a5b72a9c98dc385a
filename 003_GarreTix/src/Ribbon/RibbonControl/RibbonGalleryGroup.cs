/*
 * Holds a named, captioned group of gallery items. The properties read and write their fields
 * directly, with no checks, so null values can be stored. Items starts as an empty list. The
 * three-argument constructor copies the given sequence, while the Items setter keeps the caller's
 * own list.
 */
using System.Collections.Generic;

namespace GarreTix.Ribbon.RibbonControl
{
    /// <summary>
    /// Container for gallery items
    /// </summary>
    public class RibbonGalleryGroup
    {
        private string name;
        private string caption;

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

        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so items can be added to a default-constructed group; it
        /// becomes null only if the setter is given null.
        /// </summary>
        private List<IRibbonGalleryItem> items = new List<IRibbonGalleryItem>();

        public List<IRibbonGalleryItem> Items
        {
            get
            {
                return items;
            }
            set
            {
                // Stores the caller's list itself, so changes made through either reference show
                // in both.
                items = value;
            }
        }

        /// <summary>
        /// Default consructor
        /// </summary>
        public RibbonGalleryGroup()
        {
            
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RibbonGalleryGroup(string name, string caption)
        {
            this.name = name;
            this.caption = caption;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RibbonGalleryGroup(string name, string caption, IEnumerable<IRibbonGalleryItem> items)
            : this(name, caption)
        {
            // Replaces the initializer's list with a copy of the sequence; a null argument makes
            // the List constructor throw ArgumentNullException.
            this.items = new List<IRibbonGalleryItem>(items);
        }
    }
}
