/*
 * A list entry for one alias group that draws a 32-pixel document icon beside the group's name, in
 * bold when IsActive is set. Draw paints selection and hover backgrounds, then the text, then the
 * icon. DrawText takes its font from Owner, which must be a Control.
 */
using System.Drawing;
using GarreTix.Controls.EnhancedList;
using System.Windows.Forms;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Forms.Aliases
{
    public class AliasGroupListBoxItem : EnhancedListItem
    {
        public override RectangleF TextBounds
        {
            get
            {
                // The text starts 40 pixels right of the content edge, past the icon at offset 5
                // and 32 wide (ending at 37), leaving a 3-pixel gap.
                return new RectangleF(ContentBounds.X + 40, ContentBounds.Y, ContentBounds.Width - 40,
                                      ContentBounds.Height);
            }
        }

        private string name;
        private AliasGroup item;
        private string text;

        public bool IsActive { get; set; }

        public string Name
        {
            get { return name; }
        }

        public AliasGroup Item
        {
            get { return item; }
            set { item = value; }
        }

        public override string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// One image shared by every item of this type.
        /// </summary>
        private static Image documentIcon = Properties.Resources.DocumentPart32;

        public AliasGroupListBoxItem(AliasGroup aliasGroup)
        {
            item = aliasGroup;

            // With a null group, name stays null and so does Text.
            if (aliasGroup != null)
            {
                name = aliasGroup.Name;
            }

            Text = name;
        }

        public override void Draw(Graphics g, bool isHover, bool isSelected)
        {
            if (isSelected)
            {
                DrawSelection(g);
            }

            if (isHover)
            {
                DrawHover(g);
            }

            DrawText(g, isHover, isSelected);

            // Centres the icon vertically: a 40-pixel-high row gives a top of Y + 4.
            Rectangle imageBounds = new Rectangle(ContentBounds.Left + 5,
                                                  ContentBounds.Y + (ContentBounds.Height - 32) / 2,
                                                  32, 32);
            // The icon is drawn after the selection and hover backgrounds, so they do not cover
            // it.
            g.DrawImage(documentIcon, imageBounds);
        }

        public override void DrawText(Graphics g, bool isHover, bool isSelected)
        {
            // Throws InvalidCastException if Owner is not a Control.
            Font font = ((Control) Owner).Font;
            if (IsActive)
            {
                // A bold copy of the owner's font, created on each draw of an active item.
                font = new Font(font, FontStyle.Bold);
            }

            if (isSelected)
            {
                g.DrawString(Text, font, new SolidBrush(GarreTix.Common.Gui.Rendering.ApplicationRenderer.ListSelectionForeColor), TextBounds, defaultStringFormat);
            }
            else
            {
                g.DrawString(Text, font, new SolidBrush(GarreTix.Common.Gui.Rendering.ApplicationRenderer.ForeColor), TextBounds, defaultStringFormat);
            }
        }
    }
}
