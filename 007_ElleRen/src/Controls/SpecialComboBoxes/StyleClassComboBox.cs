using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ThemedControls;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Controls.SpecialComboBoxes
{
    /// <summary>
    ///     A <see cref="ThemedComboBox" /> for selecting a style for an item.
    /// </summary>
    public class StyleClassComboBox : ThemedComboBox
    {
        /// <summary>
        ///     Gets the styles associated with this combo box, stored in a dictionary with the key being the style class and the
        ///     value being the
        ///     style itself.
        /// </summary>
        public List<KeyValuePair<string, ItemStyle>> Styles => styles.ToList();

        /// <summary>
        ///     Gets the currently selected style class from the <see cref="ThemedComboBox" />. If there is no text in the textbox,
        ///     the text is returned.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedStyleClass
        {
            get
            {
                // Whitespace-only or empty text is handed back as it is, so a cleared box yields
                // that text rather than the last selected style class.
                if (string.IsNullOrWhiteSpace(Text)) return Text;
                // When text is present the result comes from SelectedValue, which may be null if
                // the selected value is not a string.
                return SelectedValue as string;
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="StyleClassComboBox" /> class.
        /// </summary>
        public StyleClassComboBox()
        {
            ItemHeight = 30;
            MaxDropDownItems = 10;
            // With 10 items the drop-down fits them exactly, plus 2 pixels, presumably for a
            // one-pixel border at top and bottom.
            DropDownHeight = MaxDropDownItems * ActualItemHeight + 2;
            DropDownKind = ComboBoxKind.Gallery;
            DoubleBuffered = true;
        }

        /// <summary>
        /// Keyed by style class name; StyleListItem reads this dictionary back through the owner's
        /// Tag to paint its preview.
        /// </summary>
        private readonly Dictionary<string, ItemStyle> styles = new Dictionary<string, ItemStyle>();

        /// <summary>
        ///     Binds the specified styles to this combo box.
        /// </summary>
        /// <param name="styles">The items.</param>
        public void BindStyles(IList<KeyValuePair<StyleIdentifier, ItemStyle>> styles)
        {
            // Both the visible items and the lookup dictionary are cleared, so a rebind never
            // leaves entries from an earlier call.
            Clear();
            this.styles.Clear();
            foreach (var i in styles)
                if (i.Key != null && i.Value != null && i.Key.ClassName != null &&
                    !this.styles.ContainsKey(i.Key.ClassName))
                {
                    // Entries with a null key, value or class name are skipped, and only the first
                    // style for a repeated class name is kept, so each item maps to exactly one
                    // style.
                    this.styles.Add(i.Key.ClassName, i.Value);
                    AddItem(new StyleListItem(i.Key.ClassName));
                }

            // The dictionary is exposed through Tag so that items can find their style; this line
            // must stay in step with StyleListItem.Styles.
            Tag = this.styles;
        }
    }

    /// <summary>
    ///     A <see cref="EnhancedListItem" /> for a Style.
    /// </summary>
    public class StyleListItem : EnhancedListItem
    {
        /// <summary>
        ///     Gets or sets the text to display.
        /// </summary>
        public override string Text
        {
            // The displayed text always comes from the class name kept in Tag; setting Text
            // changes only the base value, not what is displayed.
            get => StyleClass;
            set => base.Text = value;
        }

        /// <summary>
        ///     Gets the style class name.
        /// </summary>
        public string StyleClass => Tag as string;

        /// <summary>
        ///     Gets the styles available for this item.
        /// </summary>
        public Dictionary<string, ItemStyle> Styles =>
            Owner?.Tag as Dictionary<string, ItemStyle> ?? new Dictionary<string, ItemStyle>();


        /// <summary>
        ///     Initializes a new instance of the <see cref="StyleListItem" /> class.
        /// </summary>
        /// <param name="styleClass">The class name for this item.</param>
        public StyleListItem(string styleClass)
        {
            // The class name lives in Tag, which is also the key used to look up the item's style
            // in the owner's dictionary.
            Tag = styleClass;
        }

        /// <summary>
        ///     Draws the content.
        /// </summary>
        /// <param name="g">The graphics object to draw with.</param>
        /// <param name="isHover">
        ///     <c>true</c> if the current item that is being painted is currently being hovered over by the
        ///     mouse cursor; otherwise <c>false</c>.
        /// </param>
        /// <param name="isSelected">
        ///     <c>true</c> if the current item being painted is selected; otherwise
        ///     <c>false</c>.
        /// </param>
        /// <param name="bounds">The bounds.</param>
        public override void DrawContent(Graphics g, bool isHover, bool isSelected, Rectangle bounds)
        {
            if (isSelected) DrawSelection(g, bounds);
            if (isHover) DrawHover(g, bounds);

            // Get the current scale factor of the Graphics object.
            var scaleFactor = ApplicationRenderer.GetScaleFactor(g);

            // With no owner, Styles returns an empty dictionary, so the lookup fails and nothing
            // beyond the selection and hover backgrounds is drawn.
            Styles.TryGetValue(StyleClass, out var style);
            // The text is drawn only when a style is found, so an item whose class has no style
            // shows neither a preview nor its name.
            if (style != null)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                var previewBounds = GetPreviewBoxBounds(bounds);

                using (var builder = new DiagramDrawer(g, false, Owner.DeviceDpi))
                {
                    ItemStyle.DrawStylePreview(g, builder, style, previewBounds, 1, null);
                    DrawText(g, isHover, isSelected, GetTextBounds(bounds, scaleFactor));
                    // Smoothing is set back to HighSpeed so anti-aliasing does not spill into
                    // painting done after this item.
                    g.SmoothingMode = SmoothingMode.HighSpeed;
                }
            }
        }

        /// <summary>
        ///     Gets the bounds where the text is to be placed.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="zoom">The current zoom of the graphics. Default is 1.</param>
        /// <returns>A value indicating the bounds where text can be placed.</returns>
        public override RectangleF GetTextBounds(Rectangle bounds, float zoom)
        {
            var PreviewBounds = GetPreviewBoxBounds(bounds);
            var p = ApplicationRenderer.Scale(5, zoom);
            // The text starts 5 scaled pixels to the right of the square preview; for example,
            // bounds at X=0, Height=30 and zoom 1 give a text left edge of 35.
            return new Rectangle(PreviewBounds.Right + p, bounds.Y, bounds.Width - PreviewBounds.Right - p,
                bounds.Height);
        }

        private Rectangle GetPreviewBoxBounds(Rectangle bounds)
        {
            // The preview is a square whose side equals the row height, placed at the row's left
            // edge.
            return new Rectangle(bounds.X, bounds.Y, bounds.Height, bounds.Height);
        }
    }
}
