/*
 * Holds the layout rectangles and label of one selected value shown as a chip, and paints it in a
 * normal, hover or hover-over-remove-button state using the application theme colors. The owning
 * control assigns Bounds, TextBounds, RemoveButtonBounds and Font before calling Draw. Offset
 * shifts all three rectangles together so they stay aligned when the row is moved.
 * StereotypeDisplayedItem changes only the shown text, wrapping the label in guillemets.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Controls.MultiValueComboBoxControl
{
    public class DisplayedItem
    {
        public Rectangle Bounds { get; set; }
        public Rectangle TextBounds { get; set; }
        public Rectangle RemoveButtonBounds { get; set; }
        public Font Font { get; set; }
        public ValueItem Item { get; set; }
        /// <summary>
        /// Falls back to an empty string when Item or its Label is null, so measuring and drawing
        /// get a non-null string.
        /// </summary>
        public virtual string Text => Item?.Label ?? "";

        public Pen FocusedPen { get; set; }

        public DisplayedItem()
        {
            // Each instance gets its own dashed black pen for the focus outline; assign FocusedPen
            // to change that outline.
            FocusedPen = new Pen(Color.Black, 1.0f) { DashStyle = DashStyle.Dash };
        }

        public DisplayedItem(ValueItem item) : this()
        {
            Item = item;
        }

        /// <summary>
        /// One shared format for every instance, centering the text both ways inside TextBounds.
        /// </summary>
        public readonly static StringFormat CenterFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        /// <summary>
        /// Paints in layers: background and border, then text, then the focus outline, then the
        /// remove button last so it sits on top. isHoverRemoveButton matters only together with
        /// isHover, so the owner can pass the same flag to every chip.
        /// </summary>
        public virtual void Draw(Graphics g, bool isHover, bool isFocused, bool isHoverRemoveButton)
        {
            if (isHover)
            {
                if (isHoverRemoveButton)
                {
                    g.DrawString(Text, Font, new SolidBrush(ApplicationRenderer.BasicStyle.HoverForeColor), TextBounds, CenterFormat);
                    g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.HoverColor1), Bounds);
                    g.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.TextBoxBorderColor), Bounds);
                }
                else
                {
                    g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.HoverColor1), Bounds);
                    g.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.HoverBorderColor), Bounds);
                    g.DrawString(Text, Font, new SolidBrush(ApplicationRenderer.BasicStyle.HoverForeColor), TextBounds, CenterFormat);
                }
            }
            else
            {
                g.FillRectangle(new SolidBrush(ApplicationRenderer.BasicStyle.TextBoxBackgroundColor), Bounds);
                g.DrawRectangle(new Pen(ApplicationRenderer.BasicStyle.TextBoxBorderColor), Bounds);
                g.DrawString(Text, Font, new SolidBrush(ApplicationRenderer.BasicStyle.TextBoxForeColor), TextBounds, CenterFormat);
            }
            if (isFocused)
            {
                var r2 = DrawingUtils.InflateRectangle(Bounds, -4);
                g.DrawRectangle(FocusedPen, r2);
            }

            // The remove button covers the square at the chip's right end that the owner reserves
            // in RemoveButtonBounds.
            if (isHover && isHoverRemoveButton)
            {
                g.FillRectangle(new SolidBrush(Color.Crimson), RemoveButtonBounds);
                g.DrawRectangle(new Pen(Color.DarkRed), RemoveButtonBounds);
                var r2 = DrawingUtils.InflateRectangle(RemoveButtonBounds, -8);
                g.FillPolygon(new SolidBrush(Color.White), ShapeLibrary.GetCloseCross(r2, 3));
            }
        }

        /// <summary>
        /// Rectangle is a struct, so each property is copied to a local, shifted and written back;
        /// calling Offset on the property itself would move only a temporary copy. Only X changes:
        /// with offset -12, a Bounds at X=40 moves to X=28.
        /// </summary>
        public void Offset(int offset)
        {
            var r1 = Bounds;
            r1.Offset(offset, 0);
            Bounds = r1;

            var r2 = TextBounds;
            r2.Offset(offset, 0);
            TextBounds = r2;

            var r3 = RemoveButtonBounds;
            r3.Offset(offset, 0);
            RemoveButtonBounds = r3;
        }
    }

    public class StereotypeDisplayedItem : DisplayedItem
    {
        /// <summary>
        /// A null Label concatenates as empty, giving just the two guillemets.
        /// </summary>
        public override string Text => "«" + Item?.Label + "»";

        public StereotypeDisplayedItem() { }
        public StereotypeDisplayedItem(ValueItem item) : base(item) { }
    }
}
