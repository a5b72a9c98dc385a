/*
 * A list entry for one filter that shows a filter icon and its display name in an EnhancedListBox.
 * It is built either from a filter file path, from a path plus a name, or from an in-memory
 * CustomFilter. FileName and Filter are the two sources the manager form checks to decide which
 * kind of filter an entry stands for.
 */
using System.Drawing;
using System.IO;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core;
using ElleRen.Core.Filters;
using ElleRen.Properties;

namespace ElleRen.Forms.Filter
{
    public class FilterListBoxItem : EnhancedListItem
    {
        private string name;
        private string fileName;
        private CustomFilter filter;

        /// <summary>
        /// Text starts 40 pixels in so it clears the 32-pixel icon, which Draw places 5 pixels from
        /// the left edge and which therefore ends at 37.
        /// </summary>
        public override RectangleF TextBounds => new RectangleF(base.ContentBounds.X + 40, base.ContentBounds.Y, base.ContentBounds.Width - 40, base.ContentBounds.Height);

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public CustomFilter Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// The setter discards its value, so the shown text can only be changed through Name.
        /// </summary>
        public override string Text
        {
            get { return name; }
            set { }
        }

        public FilterListBoxItem(string fileName)
        {
            this.fileName = fileName;
            // Only the last extension is removed, so "Soft.filter.xml" becomes "Soft.filter".
            name = Path.GetFileNameWithoutExtension(fileName);
        }

        public FilterListBoxItem(string fileName, string name)
        {
            this.fileName = fileName;
            this.name = name;
        }

        /// <summary>
        /// filter must be non-null, since its Name is read here; FileName stays null for entries
        /// built this way.
        /// </summary>
        public FilterListBoxItem(CustomFilter filter)
        {
            this.filter = filter;
            this.name = filter.Name;
        }

        public override void Draw(Graphics g, bool isHover, bool isSelected)
        {
            if (isSelected)
                DrawSelection(g);
            if (isHover)
                DrawHover(g);

            DrawText(g, isHover, isSelected);

            // The icon is centred vertically; with a 40-pixel content height its top is (40 - 32)
            // / 2 = 4 pixels down.
            Rectangle r = new Rectangle(base.ContentBounds.Left + 5, base.ContentBounds.Y + (base.ContentBounds.Height - 32) / 2, 32, 32);
            g.DrawImage(filterIcon, r);
        }

        private static Image filterIcon = Resources.Filter;
    }
}
