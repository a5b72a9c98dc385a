/*
 * Edits a ContentAlignment with a row of six icon buttons: three horizontal ones (left, center,
 * right), then three vertical ones (top, middle, bottom), with a wider gap after each group.
 * Calculate must run before hit-testing or drawing, because it assigns each button's Bounds from
 * EditorBounds. MouseMove records the button under the pointer in hoverButton. Click then merges
 * that button's one-axis value into the current alignment, keeping the other axis. Draw highlights
 * the two buttons that match the current alignment and paints hover on top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.Dialogs.Styles.Properties;

public class AlignmentStylePropertyItem : StylePropertyItem
{
    /// <summary>
    /// Icons are parsed once per type from embedded resource bytes and shared by every instance;
    /// InitializeButtons turns them into small icons for a control.
    /// </summary>
    private static readonly Svg.AnyImage leftImage =
        Svg.SvgIcon.FromBytes(Resources.Properties.Resources.TextAlignLeft);

    private static readonly Svg.AnyImage centerImage =
        Svg.SvgIcon.FromBytes(Resources.Properties.Resources.TextAlignCenter);

    private static readonly Svg.AnyImage rightImage =
        Svg.SvgIcon.FromBytes(Resources.Properties.Resources.TextAlignRight);

    private static readonly Svg.AnyImage topImage =
        Svg.SvgIcon.FromBytes(Resources.Properties.Resources.VerticalAlignTop);

    private static readonly Svg.AnyImage middleImage =
        Svg.SvgIcon.FromBytes(Resources.Properties.Resources.VerticalAlignCenter);

    private static readonly Svg.AnyImage bottomImage =
        Svg.SvgIcon.FromBytes(Resources.Properties.Resources.VerticalAlignBottom);

    /// <summary>
    /// Logical button edge in pixels at scale 1.0; Calculate multiplies it by the control's scale
    /// factor.
    /// </summary>
    private static readonly int buttonSize = 22;
    /// <summary>
    /// Each button is also held in buttons, whose insertion order sets both the left-to-right
    /// layout and the hit-test order.
    /// </summary>
    private StylePropertyButton leftButton;
    private StylePropertyButton centerButton;
    private StylePropertyButton rightButton;

    private StylePropertyButton topButton;
    private StylePropertyButton middleButton;
    private StylePropertyButton bottomButton;

    /// <summary>
    /// Button found under the pointer by the last MouseMove, cleared by MouseLeave; while null, a
    /// click changes nothing and no hover is drawn.
    /// </summary>
    private StylePropertyButton hoverButton;
    private ContentAlignment alignment;

    public ContentAlignment Alignment
    {
        get { return alignment; }
        set { alignment = value; }
    }

    private List<StylePropertyButton> buttons = new();

    public AlignmentStylePropertyItem(StylePropertyType type, string name, ContentAlignment alignment)
        : base(type, name)
    {
        this.alignment = alignment;
        // Buttons are built here, so icon sizing uses whatever NotifyTarget is at construction
        // time.
        InitializeButtons();
    }

    /// <summary>
    /// Clearing first keeps the list from doubling if this runs again. Horizontal buttons carry a
    /// HorizontalAlignment Value and vertical ones a VerticalAlignment; CombineValue and
    /// ContainsAlignment switch on that runtime type. GroupEnd on the last button of each trio
    /// makes Calculate add the group gap.
    /// </summary>
    private void InitializeButtons()
    {
        buttons.Clear();
        // An as-cast, so if NotifyTarget is not a Control, control is null and GetSmallIcon
        // receives null.
        Control control = NotifyTarget as Control;
        leftButton = new StylePropertyButton()
        {
            Image = leftImage.GetSmallIcon(control),
            Text = "Left",
            Value = HorizontalAlignment.Left
        };
        buttons.Add(leftButton);
        centerButton = new StylePropertyButton()
        {
            Image = centerImage.GetSmallIcon(control),
            Text = "Center",
            Value = HorizontalAlignment.Center
        };
        buttons.Add(centerButton);
        rightButton = new StylePropertyButton()
        {
            Image = rightImage.GetSmallIcon(control),
            Text = "Right",
            Value = HorizontalAlignment.Right,
            GroupEnd = true
        };
        buttons.Add(rightButton);
        topButton = new StylePropertyButton()
        {
            Image = topImage.GetSmallIcon(control),
            Text = "Top",
            Value = VerticalAlignment.Top
        };
        buttons.Add(topButton);
        middleButton = new StylePropertyButton()
        {
            Image = middleImage.GetSmallIcon(control),
            Text = "Middle",
            Value = VerticalAlignment.Middle
        };
        buttons.Add(middleButton);
        bottomButton = new StylePropertyButton()
        {
            Image = bottomImage.GetSmallIcon(control),
            Text = "Bottom",
            Value = VerticalAlignment.Bottom,
            GroupEnd = true
        };
        buttons.Add(bottomButton);
    }

    /// <summary>
    /// Places each button as a bSize square, left to right from EditorBounds.Left and centered
    /// vertically. Scaled sizes are truncated to int: at scale 1.5 the button is 33 pixels, space
    /// stays 1 and groupSpace becomes 6. At scale 1.0 the x offsets are 0, 23, 46, then 73, 96, 119
    /// after the 4-pixel group gap.
    /// </summary>
    public override void Calculate()
    {
        Control control = NotifyTarget as Control;
        int bSize = (int)(buttonSize * GarreTix.Common.Gui.Rendering.ApplicationRenderer.GetScaleFactor(control));
        int space = (int)(1.0f * GarreTix.Common.Gui.Rendering.ApplicationRenderer.GetScaleFactor(control));
        int groupSpace = (int)(4.0f * GarreTix.Common.Gui.Rendering.ApplicationRenderer.GetScaleFactor(control));
        int left = 0;
        foreach (StylePropertyButton button in buttons)
        {
            // If EditorBounds is shorter than bSize, the vertical offset goes negative and the
            // buttons extend past its top and bottom.
            button.Bounds = new Rectangle(EditorBounds.Left + left, EditorBounds.Y + (EditorBounds.Height - bSize) / 2, bSize, bSize);
            left += button.Bounds.Width + space;
            if (button.GroupEnd)
                left += groupSpace;
        }
    }

    /// <summary>
    /// Unboxing cast: a non-ContentAlignment value throws InvalidCastException, and null throws
    /// NullReferenceException.
    /// </summary>
    protected override void SetAndValidateValue(object value)
    {
        alignment = (ContentAlignment)value;
    }

    /// <summary>
    /// The location argument is not read. The target is whichever button MouseMove last marked as
    /// hovered. Returns true whether or not a button was hit.
    /// </summary>
    public override bool Click(Control control, Point location)
    {
        if (hoverButton != null)
            UseButton();

        return true;
    }

    /// <summary>
    /// Passes the merged alignment for the hovered button to SetValue; a hoverButton not in the
    /// list changes nothing.
    /// </summary>
    private void UseButton()
    {
        foreach (StylePropertyButton button in buttons)
        {
            if (hoverButton == button)
                SetValue(CombineValue(button.Value));
        }
    }

    /// <summary>
    /// Replaces one axis of the current Alignment with the clicked value and keeps the other. A
    /// HorizontalAlignment keeps the current row, so BottomLeft with Center gives BottomCenter. A
    /// VerticalAlignment keeps the current column, so MiddleRight with Top gives TopRight. A value
    /// of neither type returns TopLeft.
    /// </summary>
    private ContentAlignment CombineValue(object value)
    {
        if (value is HorizontalAlignment)
        {
            HorizontalAlignment hValue = (HorizontalAlignment)value;
            switch (Alignment)
            {
                // The default label shares the top-row block, so an Alignment outside the nine
                // named values counts as the top row. An unlisted horizontal value in this block
                // breaks out and ends at the final TopLeft return, while the middle and bottom
                // rows fall back to their own left cell.
                default:
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    {
                        switch (hValue)
                        {
                            case HorizontalAlignment.Left:
                                return ContentAlignment.TopLeft;
                            case HorizontalAlignment.Center:
                                return ContentAlignment.TopCenter;
                            case HorizontalAlignment.Right:
                                return ContentAlignment.TopRight;
                            default:
                                break;
                        }

                        break;
                    }
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    {
                        switch (hValue)
                        {
                            case HorizontalAlignment.Left:
                                return ContentAlignment.MiddleLeft;
                            case HorizontalAlignment.Center:
                                return ContentAlignment.MiddleCenter;
                            case HorizontalAlignment.Right:
                                return ContentAlignment.MiddleRight;
                            default:
                                return ContentAlignment.MiddleLeft;
                        }
                    }
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        switch (hValue)
                        {
                            case HorizontalAlignment.Left:
                                return ContentAlignment.BottomLeft;
                            case HorizontalAlignment.Center:
                                return ContentAlignment.BottomCenter;
                            case HorizontalAlignment.Right:
                                return ContentAlignment.BottomRight;
                            default:
                                return ContentAlignment.BottomLeft;
                        }
                    }
            }
        }
        else if (value is VerticalAlignment)
        {
            VerticalAlignment vValue = (VerticalAlignment)value;
            switch (Alignment)
            {
                // Likewise, an Alignment outside the nine values counts as the left column, and an
                // unlisted vertical value here ends at TopLeft; the center and right columns fall
                // back to their own top cell.
                default:
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    {
                        switch (vValue)
                        {
                            case VerticalAlignment.Top:
                                return ContentAlignment.TopLeft;
                            case VerticalAlignment.Middle:
                                return ContentAlignment.MiddleLeft;
                            case VerticalAlignment.Bottom:
                                return ContentAlignment.BottomLeft;
                            default:
                                break;
                        }

                        break;
                    }
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    {
                        switch (vValue)
                        {
                            case VerticalAlignment.Top:
                                return ContentAlignment.TopCenter;
                            case VerticalAlignment.Middle:
                                return ContentAlignment.MiddleCenter;
                            case VerticalAlignment.Bottom:
                                return ContentAlignment.BottomCenter;
                            default:
                                return ContentAlignment.TopCenter;
                        }
                    }
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        switch (vValue)
                        {
                            case VerticalAlignment.Top:
                                return ContentAlignment.TopRight;
                            case VerticalAlignment.Middle:
                                return ContentAlignment.MiddleRight;
                            case VerticalAlignment.Bottom:
                                return ContentAlignment.BottomRight;
                            default:
                                return ContentAlignment.TopRight;
                        }
                    }
            }
        }

        return ContentAlignment.TopLeft;
    }

    /// <summary>
    /// Per button, the selection is painted first, then hover, then the icon, so the icon stays
    /// visible over both. Uses the Bounds from the last Calculate.
    /// </summary>
    public override void Draw(Graphics g, StylePropertiesEditor control)
    {
        StringFormat sf = new StringFormat();
        sf.LineAlignment = StringAlignment.Center;
        sf.Alignment = StringAlignment.Near;
        using (sf)
        {
            ApplicationRenderer renderer = ApplicationRenderer.GetRenderer(g);
            foreach (StylePropertyButton button in buttons)
            {
                // For each of the nine alignments, exactly one horizontal and one vertical button
                // match, so two buttons show as selected.
                if (ContainsAlignment(alignment, button.Value))
                {
                    renderer.DrawButtonSelection(g, button.Bounds);
                }
                if (hoverButton == button)
                {
                    renderer.DrawButtonHover(g, button.Bounds);
                }

                DrawingUtils.DrawRatioImage(g, button.Image, button.Bounds, false);
            }
        }
    }

    /// <summary>
    /// Checks whether a one-axis value matches that axis of alignment; for example, MiddleCenter
    /// matches Center and Middle. An alignment outside the nine named values, or a subAlignment of
    /// neither enum type, returns false.
    /// </summary>
    private bool ContainsAlignment(ContentAlignment alignment, object subAlignment)
    {
        if (subAlignment is HorizontalAlignment)
        {
            HorizontalAlignment haValue = (HorizontalAlignment)subAlignment;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    return haValue == HorizontalAlignment.Left;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return haValue == HorizontalAlignment.Center;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return haValue == HorizontalAlignment.Right;
            }
        }
        else if (subAlignment is VerticalAlignment)
        {
            VerticalAlignment vaValue = (VerticalAlignment)subAlignment;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    return vaValue == VerticalAlignment.Top;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    return vaValue == VerticalAlignment.Middle;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    return vaValue == VerticalAlignment.Bottom;
            }
        }
        return false;
    }

    /// <summary>
    /// Takes the first button in list order whose Bounds contain the point, or null in a gap.
    /// Calculate's spacing keeps bounds from overlapping, so at most one matches. Returns true on
    /// every call.
    /// </summary>
    public override bool MouseMove(Control control, Point location)
    {
        hoverButton = null;
        foreach (StylePropertyButton button in buttons)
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
    /// Clearing hover stops a stale highlight and makes a later Click do nothing until MouseMove
    /// finds a button again.
    /// </summary>
    public override bool MouseLeave(Control control)
    {
        hoverButton = null;
        return base.MouseLeave(control);
    }

    /// <summary>
    /// Boxes the current alignment, the same type SetAndValidateValue casts back.
    /// </summary>
    public override object GetValue()
    {
        return alignment;
    }
}
