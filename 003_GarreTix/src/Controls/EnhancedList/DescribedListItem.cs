/*
 * Draws a list item as two stacked lines: the item text in the upper half of its row and a
 * secondary description in the lower half. Both lines are indented on each side by 10 units scaled
 * to the current zoom. DrawContent lets the base class draw first, then takes the zoom from the
 * Graphics and draws the description. The description uses a partly transparent version of the
 * text color, so it looks dimmer than the text. Both lines share one no-wrap, ellipsis-trimmed
 * format.
 */
using System;
using System.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace GarreTix.Controls.EnhancedList
{
    [Serializable]
    public class DescribedListItem : EnhancedListItem
    {
        // Format used when drawing text
        protected static readonly StringFormat oneLineStringFormat = new StringFormat()
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Center,
            FormatFlags = StringFormatFlags.NoWrap,
            Trimming = StringTrimming.EllipsisCharacter
        };

        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        #region Constructors

        public DescribedListItem()
            : base()
        {
        }
        public DescribedListItem(string text, string description)
            : base(text)
        {
            this.description = description;
        }
        public DescribedListItem(string text, string description, bool isChecked)
            : base(text, isChecked)
        {
            this.description = description;
        }
        public DescribedListItem(string text, string description, bool isChecked, object tag)
            : base(text, isChecked, tag)
        {
            this.description = description;
        }

        #endregion

        public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
        {
            // The base draws first and the description is drawn afterwards, so the description
            // ends up on top of anything the base painted in the lower half.
            base.DrawContent(g, isHover, isSelected, bounds);

            // The zoom is read from the Graphics being drawn to, so the indent matches the scaling
            // of the surface actually painted.
            float zoom = ApplicationRenderer.GetScaleFactor(g);
            RectangleF descriptionBounds = GetDescriptionBounds(bounds, zoom);

            DrawDescription(g, isHover, isSelected, descriptionBounds);
        }

        public override void DrawText(Graphics g, bool isHover, bool isSelected, RectangleF bounds)
        {
            // Selected rows use the list selection fore color so the text stays readable on the
            // selection background.
            if (isSelected)
            {
                g.DrawString(Text, Owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ListSelectionForeColor), bounds, oneLineStringFormat);
            }
            else
            {
                g.DrawString(Text, Owner.Font, new SolidBrush(ApplicationRenderer.BasicStyle.ForeColor), bounds, oneLineStringFormat);
            }
        }
        public void DrawDescription(Graphics g, bool isHover, bool isSelected, RectangleF bounds)
        {
            if (isSelected)
            {
                // An alpha of 190 out of 255 blends the description partly into the background,
                // making it secondary to the fully opaque text.
                g.DrawString(description, Owner.Font, new SolidBrush(Color.FromArgb(190, ApplicationRenderer.BasicStyle.ListSelectionForeColor)), bounds, oneLineStringFormat);
            }
            else
            {
                g.DrawString(description, Owner.Font, new SolidBrush(Color.FromArgb(190, ApplicationRenderer.BasicStyle.ForeColor)), bounds, oneLineStringFormat);
            }
        }

        /// <summary>
        /// Example: bounds (0,0,200,41) with Scale(10, zoom) giving 10 yields (10,0,180,20). Height
        /// is an int here, so 41/2 truncates to 20.
        /// </summary>
        public override RectangleF GetTextBounds(Rectangle bounds, float zoom)
        {
            int indent = ApplicationRenderer.Scale(10, zoom);
            return new RectangleF(bounds.X + indent,
                bounds.Y,
                bounds.Width - (indent * 2),
                bounds.Height / 2);
        }
        /// <summary>
        /// Virtual, so subclasses can move the description. Because bounds is a RectangleF, the
        /// halving is not truncated. Bounds (0,0,200,41) give (10,20.5,180,20.5), which sits just
        /// below the text line for odd heights.
        /// </summary>
        public virtual RectangleF GetDescriptionBounds(RectangleF bounds, float zoom)
        {
            int indent = ApplicationRenderer.Scale(10, zoom);
            return new RectangleF(bounds.X + indent,
                bounds.Y + (bounds.Height / 2),
                bounds.Width - (indent * 2),
                bounds.Height / 2);
        }
    }
}
