using System.Drawing;
using GarreTix.Controls.EnhancedList;
using ElleRen.Core.CustomDiagramming;

namespace ElleRen.CustomDiagramCreation
{
    /// <summary>
    /// Item that can be added to a custom diagram list box.
    /// </summary>
    public class CustomDiagramListBoxItem : EnhancedListItem
    {
        // Member Vars
        private CustomDiagramDefinition diagram;

        /// <summary>
        /// One icon image is shared by every item.
        /// </summary>
        private static Image diagramIcon = Properties.Resources.Diagram;

        /// <summary>
        /// Returns the text bounds for the list box item.
        /// </summary>
        public override RectangleF TextBounds
        {
            // Text starts 40 px into the content so it clears the icon drawn at +5 with width 32,
            // leaving a 3 px gap.
            get { return new RectangleF(base.ContentBounds.X + 40, base.ContentBounds.Y, base.ContentBounds.Width - 40, base.ContentBounds.Height); }
        }

        /// <summary>
        /// Gets and Sets the custom diagram to display in the list box.
        /// </summary>
        public CustomDiagramDefinition Diagram
        {
            get { return diagram; }
            set { diagram = value; }
        }

        /// <summary>
        /// Returns the text property of this item.
        /// </summary>
        public override string Text
        {
            // Text always comes from the definition, and assigned values are ignored.
            get { return diagram.ToString(); }
            set
            {
                // Uses the default.
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="diagram"></param>
        public CustomDiagramListBoxItem(CustomDiagramDefinition diagram)
        {
            this.diagram = diagram;
        }

        /// <summary>
        /// Draws the custom diagram in a list box.
        /// </summary>
        public override void Draw(Graphics g, bool isHover, bool isSelected)
        {
            // Selection and hover backgrounds are painted first, so text and icon draw over them.
            if (isSelected)
            {
                DrawSelection(g);
            }
            if (isHover)
            {
                DrawHover(g);
            }
            DrawText(g, isHover, isSelected);
            // The 32x32 icon is centred vertically. A content height of 40 gives a top offset of
            // (40 - 32) / 2 = 4.
            Rectangle r = new Rectangle(this.ContentBounds.Left + 5, this.ContentBounds.Y + (this.ContentBounds.Height - 32) / 2, 32, 32);
            g.DrawImage(diagramIcon, r);
        }
    }
}
