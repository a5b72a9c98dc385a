/*
 * Edits a ContentAlignment through six image buttons laid out in one row: the first three set the
 * horizontal part and the last three set the vertical part. The constructor builds the buttons
 * once. Calculate assigns each button its bounds, so it must run before Draw or any hit-testing.
 * MouseMove records the button under the cursor in hoverButton. Click combines that button's
 * half-value with the current alignment and passes the full alignment to SetValue. Draw highlights
 * each button whose part matches the current alignment, so for any of the nine named alignments
 * exactly one button per group is shown as selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using ElleRen.Properties;

namespace ElleRen.Dialogs.Styles.Properties
{
    public class AlignmentStylePropertyItem : StylePropertyItem
    {
        /// <summary>
        /// The images are static, so every instance of this item shares the same Image objects
        /// instead of loading its own.
        /// </summary>
        private static Image leftImage = Resources.LeftAlignment;
        private static Image centerImage = Resources.CenterAlignment;
        private static Image rightImage = Resources.RightAlignment;
        private static Image topImage = Resources.TopCenter;
        private static Image middleImage = Resources.MiddleCenter;
        private static Image bottomImage = Resources.BottomCenter;

        /// <summary>
        /// This is the side length in pixels of each square button. Calculate uses it both for the
        /// size and to centre the row vertically.
        /// </summary>
        private static int buttonSize = 22;
        private StylePropertyButton leftButton;
        private StylePropertyButton centerButton;
        private StylePropertyButton rightButton;
        private StylePropertyButton topButton;
        private StylePropertyButton middleButton;
        private StylePropertyButton bottomButton;
        /// <summary>
        /// This holds the button under the mouse, or null. MouseMove sets it, MouseLeave clears it,
        /// and Click reads it. Because of this, a click only has an effect after a MouseMove has
        /// placed the cursor over a button.
        /// </summary>
        private StylePropertyButton hoverButton;
        public ContentAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }
        /// <summary>
        /// The list order is the left-to-right drawing order and the hit-testing order.
        /// InitializeButtons fills it, and Calculate, Draw, MouseMove and UseButton all iterate
        /// over it.
        /// </summary>
        private List<StylePropertyButton> buttons = new List<StylePropertyButton>();

        /// <summary>
        /// This is the current full alignment. It is also the base that CombineValue merges a
        /// single button's half-value into.
        /// </summary>
        private ContentAlignment alignment;

        public AlignmentStylePropertyItem(StylePropertyType type, string name, ContentAlignment alignment)
            : base(type, name)
        {
            this.alignment = alignment;
            InitializeButtons();
        }

        /// <summary>
        /// Value is typed as object and holds either a HorizontalAlignment or a VerticalAlignment.
        /// CombineValue and ContainsAlignment decide which half a button controls by testing that
        /// runtime type. Clearing the list first keeps the count at six if this method is ever
        /// called again.
        /// </summary>
        private void InitializeButtons()
        {
            buttons.Clear();
            leftButton = new StylePropertyButton
            {
                Image = leftImage,
                Text = "Left",
                Value = HorizontalAlignment.Left
            };
            buttons.Add(leftButton);

            centerButton = new StylePropertyButton
            {
                Image = centerImage,
                Text = "Center",
                Value = HorizontalAlignment.Center
            };
            buttons.Add(centerButton);

            rightButton = new StylePropertyButton
            {
                Image = rightImage,
                Text = "Right",
                Value = HorizontalAlignment.Right,
                GroupEnd = true
            };
            buttons.Add(rightButton);

            topButton = new StylePropertyButton
            {
                Image = topImage,
                Text = "Top",
                Value = VerticalAlignment.Top
            };
            buttons.Add(topButton);

            middleButton = new StylePropertyButton
            {
                Image = middleImage,
                Text = "Middle",
                Value = VerticalAlignment.Middle
            };
            buttons.Add(middleButton);

            bottomButton = new StylePropertyButton
            {
                Image = bottomImage,
                Text = "Bottom",
                Value = VerticalAlignment.Bottom,
                GroupEnd = true
            };
            buttons.Add(bottomButton);
        }

        /// <summary>
        /// Places the buttons left to right, each one 1 px after the previous one, with 4 px more
        /// after a GroupEnd button. The left edges, relative to EditorBounds.Left, come out as 0,
        /// 23 and 46 for Left, Center and Right, then 73, 96 and 119 for Top, Middle and Bottom.
        /// </summary>
        public override void Calculate()
        {
            int x = 0;
            foreach (var button in buttons)
            {
                // Centres each 22 px button in the editor height. For example, with Height 30 the
                // top is EditorBounds.Y + 4.
                button.Bounds = new Rectangle(EditorBounds.Left + x, EditorBounds.Y + (EditorBounds.Height - buttonSize) / 2, buttonSize, buttonSize);
                x += button.Bounds.Width + 1;
                if (button.GroupEnd)
                {
                    x += 4;
                }
            }
        }

        protected override void SetAndValidateValue(object value)
        {
            alignment = (ContentAlignment)value;
        }

        /// <summary>
        /// Always returns true, even when no button is under the cursor, in which case the click
        /// changes nothing.
        /// </summary>
        public override bool Click(Control control, Point location)
        {
            if (hoverButton != null)
            {
                UseButton();
            }
            return true;
        }

        /// <summary>
        /// Finds the hovered button in the list and sends the combined alignment for it to the base
        /// SetValue.
        /// </summary>
        private void UseButton()
        {
            foreach (var button in buttons)
            {
                if (hoverButton == button)
                {
                    SetValue(CombineValue(button.Value));
                }
            }
        }

        /// <summary>
        /// Keeps the row or column of the current Alignment and replaces only the part named by the
        /// clicked button.
        /// </summary>
        private ContentAlignment CombineValue(object value)
        {
            if (value is HorizontalAlignment)
            {
                HorizontalAlignment horzAlign = (HorizontalAlignment)value;
                // The current row is kept, and any alignment outside the Middle and Bottom rows
                // falls into the Top row. For example, BottomLeft with Right gives BottomRight.
                switch (Alignment)
                {
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.MiddleRight:
                        switch (horzAlign)
                        {
                            case HorizontalAlignment.Center: return ContentAlignment.MiddleCenter;
                            case HorizontalAlignment.Right: return ContentAlignment.MiddleRight;
                            default: return ContentAlignment.MiddleLeft;
                        }
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        switch (horzAlign)
                        {
                            case HorizontalAlignment.Center: return ContentAlignment.BottomCenter;
                            case HorizontalAlignment.Right: return ContentAlignment.BottomRight;
                            default: return ContentAlignment.BottomLeft;
                        }
                    default:
                        switch (horzAlign)
                        {
                            case HorizontalAlignment.Center: return ContentAlignment.TopCenter;
                            case HorizontalAlignment.Right: return ContentAlignment.TopRight;
                            default: return ContentAlignment.TopLeft;
                        }
                }
            }
            else if (value is VerticalAlignment)
            {
                VerticalAlignment vertAlign = (VerticalAlignment)value;
                // The current column is kept, and any alignment outside the Center and Right
                // columns falls into the Left column. For example, TopCenter with Bottom gives
                // BottomCenter.
                switch (Alignment)
                {
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.BottomCenter:
                        switch (vertAlign)
                        {
                            case VerticalAlignment.Middle: return ContentAlignment.MiddleCenter;
                            case VerticalAlignment.Bottom: return ContentAlignment.BottomCenter;
                            default: return ContentAlignment.TopCenter;
                        }
                    case ContentAlignment.TopRight:
                    case ContentAlignment.MiddleRight:
                    case ContentAlignment.BottomRight:
                        switch (vertAlign)
                        {
                            case VerticalAlignment.Middle: return ContentAlignment.MiddleRight;
                            case VerticalAlignment.Bottom: return ContentAlignment.BottomRight;
                            default: return ContentAlignment.TopRight;
                        }
                    default:
                        switch (vertAlign)
                        {
                            case VerticalAlignment.Middle: return ContentAlignment.MiddleLeft;
                            case VerticalAlignment.Bottom: return ContentAlignment.BottomLeft;
                            default: return ContentAlignment.TopLeft;
                        }
                }
            }
            // This is reached only when the value is neither a HorizontalAlignment nor a
            // VerticalAlignment.
            return ContentAlignment.TopLeft;
        }

        /// <summary>
        /// Each button gets the selection highlight if it matches, then the hover highlight if it
        /// is hovered, and its image is drawn on top, so one button can show both highlights.
        /// </summary>
        public override void Draw(Graphics g, StylePropertiesEditor control)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Near;
            foreach (var button in buttons)
            {
                if (ContainsAlignment(alignment, button.Value))
                {
                    ApplicationRenderer.DrawButtonSelection(g, button.Bounds);
                }
                if (hoverButton == button)
                {
                    ApplicationRenderer.DrawButtonHover(g, button.Bounds);
                }
                DrawingUtils.DrawRatioImage(g, button.Image, button.Bounds, false);
            }
        }

        /// <summary>
        /// Tests whether alignment lies in the column, or the row, named by subAlignment. For
        /// example, MiddleRight matches Right and Middle, so those two buttons appear selected. Any
        /// other type of subAlignment gives false.
        /// </summary>
        private bool ContainsAlignment(ContentAlignment alignment, object subAlignment)
        {
            if (subAlignment is HorizontalAlignment)
            {
                HorizontalAlignment horz = (HorizontalAlignment)subAlignment;
                return ((alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.MiddleLeft) && horz == HorizontalAlignment.Left ||
                        (alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.MiddleCenter) && horz == HorizontalAlignment.Center ||
                        (alignment == ContentAlignment.BottomRight || alignment == ContentAlignment.TopRight || alignment == ContentAlignment.MiddleRight) && horz == HorizontalAlignment.Right);
            }
            else if (subAlignment is VerticalAlignment)
            {
                VerticalAlignment vert = (VerticalAlignment)subAlignment;
                return ((alignment == ContentAlignment.TopLeft || alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.TopRight) && vert == VerticalAlignment.Top ||
                        (alignment == ContentAlignment.MiddleLeft || alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.MiddleRight) && vert == VerticalAlignment.Middle ||
                        (alignment == ContentAlignment.BottomLeft || alignment == ContentAlignment.BottomCenter || alignment == ContentAlignment.BottomRight) && vert == VerticalAlignment.Bottom);
            }
            return false;
        }

        /// <summary>
        /// Clears the hover first, so moving between buttons or off every button leaves no stale
        /// hover. The first button whose bounds contain the point wins.
        /// </summary>
        public override bool MouseMove(Control control, Point location)
        {
            hoverButton = null;
            foreach (var button in buttons)
            {
                if (button.Bounds.Contains(location))
                {
                    hoverButton = button;
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Clearing the hover here means that a later Click does nothing until the mouse moves over
        /// a button again.
        /// </summary>
        public override bool MouseLeave(Control control)
        {
            hoverButton = null;
            return base.MouseLeave(control);
        }

        /// <summary>
        /// Returns the boxed ContentAlignment. SetAndValidateValue casts it back, so null or a
        /// value of an unrelated type throws on that cast.
        /// </summary>
        public override object GetValue()
        {
            return alignment;
        }
    }
}
