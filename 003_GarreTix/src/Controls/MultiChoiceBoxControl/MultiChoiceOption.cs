/*
 * Represents one choice in a multi-choice list box: it stores display text, an optional image and
 * user data, and keeps a tree of nested options linked back through Parent. GetSize picks a font
 * and returns the size the owner needs for layout, recording the font choice in UseSmallFont,
 * which Draw then reads. Calling GetSize before Draw therefore keeps the drawn text matching the
 * measured space. Both methods read fonts, sizes and padding from Owner, so it must be set first,
 * and MoveTo shifts the stored rectangles after layout.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Common.Utils;
using System.Drawing.Drawing2D;

namespace GarreTix.Controls.MultiChoiceBoxControl
{
    public class MultiChoiceOption
    {
        private string name;
        /// <summary>
        /// Identifier used internally.  Usually language-independent.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string text;
        /// <summary>
        /// Text to display in the option.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private string previewText;
        /// <summary>
        /// Text to display in the tooltip for the option.
        /// </summary>
        public string PreviewText
        {
            get { return previewText; }
            set { previewText = value; }
        }
        private string description;
        /// <summary>
        /// Text to display in the optional window at the top of the control.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private Image image;
        /// <summary>
        /// Optional image to display on the left-hand side of the item.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }
        private bool visible = true;
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        /// <summary>
        /// Whether or not this option requires the smallest font available to display its text.
        /// </summary>
        private bool useSmallFont = true;
        /// <summary>
        /// Starts true, so an option drawn before any GetSize call uses the small font; each
        /// GetSize call resets the flag to false before deciding.
        /// </summary>
        public bool UseSmallFont
        {
            get { return useSmallFont; }
            set { useSmallFont = value; }
        }
        private object tag;
        /// <summary>
        /// Optional object to store user data with the item.
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        private Rectangle bounds;
        public Rectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }
        private Rectangle contentBounds;
        public Rectangle ContentBounds
        {
            get { return contentBounds; }
            set { contentBounds = value; }
        }
        private List<MultiChoiceOption> nestedOptions = new List<MultiChoiceOption>();
        /// <summary>
        /// Exposed read-only so that additions and removals go through the nested-option methods,
        /// which keep each child's Parent in step.
        /// </summary>
        public IReadOnlyList<MultiChoiceOption> NestedOptions
        {
            get { return nestedOptions.AsReadOnly(); }
        }
        private MultiChoiceOption parent;
        /// <summary>
        /// The container of this option, if any.
        /// </summary>
        public MultiChoiceOption Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        private MultiChoiceListBox owner;
        /// <summary>
        /// The MultiChoiceListBox which owns this item.
        /// </summary>
        public MultiChoiceListBox Owner
        {
            get { return owner; }
            set { owner = value; }
        }
        public MultiChoiceOption()
        {

        }
        public MultiChoiceOption(string name, string text, string? description = null, Image? image = null, object? tag = null)
        {
            this.name = name;
            this.text = text ?? "";
            // Null text becomes an empty Text, and PreviewText gets a ... suffix only when the
            // text is longer than 60 characters: 75 characters gives StringUtils.Truncate(text,
            // 60) plus ..., while exactly 60 gets no suffix.
            this.previewText = StringUtils.Truncate(text, 60) + (this.text.Length > 60 ? "..." : "");
            this.description = description;
            this.image = image;
            this.tag = tag;
        }
        public void AddNestedOption(MultiChoiceOption option)
        {
            // Adding or inserting sets the child's parent to this option, but the child stays in
            // any previous parent's list.
            option.parent = this;
            nestedOptions.Add(option);
        }
        public void InsertNestedOption(int index, MultiChoiceOption option)
        {
            option.parent = this;
            nestedOptions.Insert(index, option);
        }
        public void RemoveNestedOption(MultiChoiceOption option)
        {
            // Parent is cleared only when it still points here, so a child since attached
            // elsewhere keeps its newer parent; removal from this list happens either way.
            if (option.parent == this)
            {
                option.parent = null;
            }
            nestedOptions.Remove(option);
        }
        public void ClearNestedOptions()
        {
            foreach (var option in nestedOptions)
            {
                if (option.parent == this)
                {
                    option.parent = null;
                }
            }
            nestedOptions.Clear();
        }
        public Size GetSize(Graphics g, int dpi)
        {
            useSmallFont = false;
            // Measures with the regular font at the width left beside the image and keeps that
            // result if it fits within a quarter of the content width: with ContentSize.Width 400,
            // a 90-pixel measurement stays, while a 150-pixel one is re-measured wrapped to 100.
            Size size = Size.Round(g.MeasureString(previewText, owner.Font, owner.ContentSize.Width - owner.ImageSize.Width, sf));
            //First option: Regular font on an unwrapped line.  Preferred
            if (size.Width > owner.ContentSize.Width / 4)
            {
                size = Size.Round(g.MeasureString(previewText, owner.Font, owner.ContentSize.Width / 4, sf));
                // Wrapping to a quarter width can make the text taller than DefaultItemSize; the
                // small font is then tried at that width, and if it is still too tall it is
                // measured at the full width beside the image.
                if (size.Height > owner.DefaultItemSize.Height)
                {
                    size = Size.Round(g.MeasureString(previewText, owner.SmallFont, owner.ContentSize.Width / 4, sf));
                    useSmallFont = true;
                    if (size.Height > owner.DefaultItemSize.Height)
                    {
                        size = Size.Round(g.MeasureString(previewText, owner.SmallFont, owner.ContentSize.Width - owner.ImageSize.Width, sf));
                    }
                }
            }
            // Only the fixed 2-pixel extra and ItemPadding are scaled to dpi here; the measured
            // text size is added as measured.
            int extra = ApplicationRenderer.ScaleD(2, dpi);
            size.Width += extra + ApplicationRenderer.ScaleD(owner.ItemPadding.Horizontal, dpi);
            size.Height += extra + ApplicationRenderer.ScaleD(owner.ItemPadding.Vertical, dpi);
            if (image != null)
            {
                // An image adds its scaled width plus 2 and raises the height to at least the
                // scaled image height plus vertical padding.
                size.Width += ApplicationRenderer.ScaleD(owner.ImageSize.Width + 2, dpi);
                size.Height = Math.Max(size.Height, ApplicationRenderer.ScaleD(owner.ImageSize.Height + owner.ItemPadding.Vertical, dpi));
            }

            return size;
        }

        /// <summary>
        /// Shared by GetSize and Draw, so text wraps at the same width when measured and when
        /// drawn, centered both ways.
        /// </summary>
        static readonly StringFormat sf = new StringFormat()
        {
            Alignment = StringAlignment.Center,
            LineAlignment = StringAlignment.Center
        };
        public void Draw(Graphics g, bool isHover, bool isSelected, bool isFocused, int dpi)
        {
            int radius = ApplicationRenderer.ScaleD(2, dpi);
            // Hover gives a white fill and otherwise the fill is light sky blue; selection shows
            // only as a 3-pixel border instead of the 1-pixel default.
            System.Drawing.Brush? brush = isHover ? Brushes.White : Brushes.LightSkyBlue;
            DrawingUtils.FillRoundRectangle(g, brush, bounds, radius);

            if (isSelected)
                DrawingUtils.DrawRoundRectangle(g, new Pen(Color.Black, 3), bounds, radius);
            else
                DrawingUtils.DrawRoundRectangle(g, Pens.Black, bounds, radius);

            if (isFocused)
            {
                // Focus adds a dashed 3-on, 3-off outline to Bounds after passing -4 to
                // InflateRectangle, so it sits apart from the solid border.
                Pen p = new Pen(Color.Black, 1) { DashStyle = DashStyle.Custom, DashPattern = [3, 3] };
                DrawingUtils.DrawRoundRectangle(g, p, DrawingUtils.InflateRectangle(Bounds, -4), radius);
            }

            // Content starts at contentBounds less ItemPadding; any image takes a dpi-scaled box
            // at the left, and the text starts 2 pixels past it.
            Rectangle b = contentBounds.DeflateRectangle(owner.ItemPadding);
            float x = b.X;
            if (image != null)
            {
                RectangleF r = new RectangleF(x, b.Y, ApplicationRenderer.ScaleD(owner.ImageSize.Width, dpi),
                    ApplicationRenderer.ScaleD(owner.ImageSize.Height, dpi));
                DrawingUtils.DrawRatioImage(g, image, Rectangle.Round(r), true);
                x += r.Width + 2;
            }

            // imageBounds holds the text area, running from x to the content's right edge at full
            // content height.
            Rectangle imageBounds = b;
            imageBounds.X = (int)x;
            imageBounds.Width = (int)(b.Right - x);
            // The font follows the flag set by the last GetSize call, so the text matches the
            // space reserved for this option.
            if (useSmallFont)
            {
                g.DrawString(previewText, owner.SmallFont, Brushes.Black, imageBounds, sf);
            }
            else
            {
                g.DrawString(previewText, owner.Font, Brushes.Black, imageBounds, sf);
            }
        }

        public void MoveTo(Point location)
        {
            // Computes the offset from the current Bounds corner and applies it to both
            // rectangles, so ContentBounds keeps its place within Bounds: moving from (10, 20) to
            // (30, 50) shifts each by (20, 30).
            int offsetX = location.X - bounds.X;
            int offsetY = location.Y - bounds.Y;
            bounds.Offset(offsetX, offsetY);
            contentBounds.Offset(offsetX, offsetY);
        }
    }
}
