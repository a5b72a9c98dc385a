/*
 * Lays out and paints one label-and-value row of a property inspector, drawing the editor's value
 * as text unless the row is being edited. UpdateLayout computes the label, editor and action
 * rectangles for a given width and switches to a stacked label-above-editor form below 300 scaled
 * pixels. Draw paints from those rectangles, and RunAction maps a click inside them to the browse,
 * clear or drop-down action of the wrapped editor. The constructor chooses those action targets
 * once, based on the kind of editor. UpdateLayout must run before Draw or RunAction, because until
 * then the rectangles are empty.
 */
using GarreTix.Common.Drawing;
using GarreTix.Common.Gui.Rendering;
using GarreTix.Controls.MultiValueComboBoxControl;
using GarreTix.Controls.ThemedControls;
using ElleRen.Controls.ReferencePicker;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    internal sealed class InspectorFieldLayout : LayoutComponent
    {
        private readonly ElementPropertyPage owner;
        private readonly Button browseButton;
        private readonly Button clearButton;
        private readonly ThemedComboBox comboBox;
        private readonly MultiValueComboBoxPicker multiValuePicker;
        private Rectangle labelBounds;
        private Rectangle clearBounds;
        private Rectangle browseBounds;
        private Rectangle dropdownBounds;
        /// <summary>
        /// The right edge left for the value text after the action areas are taken from the
        /// editor's right side.
        /// </summary>
        private int valueTextRight;

        public Control Editor { get; }
        public Label Label { get; }
        public Rectangle EditorBounds { get; private set; }

        public InspectorFieldLayout(ElementPropertyPage owner, Label label, Control editor)
        {
            this.owner = owner;
            Label = label;
            Editor = editor;
            // Strips mnemonic ampersands and a trailing colon from the label, so "&Name:" becomes
            // "Name".
            Editor.AccessibleName = label.Text.Replace("&&", "&").Replace("&", "").TrimEnd(':');

            // Each editor kind exposes its own buttons or combo box. A reference box gets a clear
            // action only when AllowRemoveReference is true.
            switch (editor)
            {
                case ElementReferenceBox reference:
                    browseButton = reference.InspectorBrowseButton;
                    clearButton = reference.AllowRemoveReference ? reference.InspectorClearButton : null;
                    comboBox = reference.InspectorComboBox;
                    break;
                case TypePicker type:
                    browseButton = type.InspectorBrowseButton;
                    comboBox = type.InspectorComboBox;
                    break;
                case MultiValueComboBoxPicker picker:
                    browseButton = picker.BrowseButton;
                    multiValuePicker = picker;
                    break;
                default:
                    // Editors that are not a ThemedComboBox leave comboBox null, so they get no
                    // drop-down area.
                    comboBox = editor as ThemedComboBox;
                    break;
            }
        }

        public override Rectangle UpdateLayout(Point location, int maxWidth)
        {
            var width = Math.Max(1, maxWidth);
            // A hidden row takes up zero size, and StackLayout then adds neither height nor a gap
            // for it.
            if (!IsVisible())
            {
                Bounds = new Rectangle(location, Size.Empty);
                return Bounds;
            }

            // Below 300 scaled pixels the label takes the full width above the editor. Otherwise
            // it is min(148, width/2): at 100% scale a width of 400 gives a label width of 148 and
            // an editor starting at 156.
            int gap = Scale(8), labelWidth = width < Scale(300) ? width : Math.Min(Scale(148), width / 2);
            int controlHeight = owner.Font.Height + Scale(2);
            // A multiline text box gets a fixed height of 80; any other editor gets at least 25,
            // or the font height plus 2 if that is taller.
            var editorHeight = Editor is ThemedTextBox { Multiline: true }
                ? Scale(80)
                : Math.Max(Scale(25), controlHeight);
            int editorX = width < Scale(300) ? 0 : labelWidth + gap, editorY = width < Scale(300) ? controlHeight + gap / 2 : 0;
            // Centres the label against a taller editor in side-by-side mode; an editor of 25 with
            // a control height of 17 gives an offset of 4.
            int centerOffset = width < Scale(300) ? 0 : (editorHeight - controlHeight) / 2;
            labelBounds = new Rectangle(location.X, location.Y + centerOffset, labelWidth, controlHeight);
            EditorBounds = new Rectangle(location.X + editorX, location.Y + editorY, Math.Max(1, width - editorX), editorHeight);
            Bounds = new Rectangle(location.X, location.Y, width, editorY + editorHeight);
            // Action areas are carved leftwards from the editor's right edge in the order browse,
            // clear, drop-down, so browse sits rightmost and the drop-down arrow sits innermost.
            int right = EditorBounds.Right - 1;
            browseBounds = GetActionBounds(ref right, browseButton is not null);
            clearBounds = GetActionBounds(ref right, clearButton is not null);
            dropdownBounds = GetActionBounds(ref right, comboBox is not null || multiValuePicker is not null);
            valueTextRight = right;
            return Bounds;
        }

        private Rectangle GetActionBounds(ref int right, bool hasAction)
        {
            if (!hasAction)
                return Rectangle.Empty;
            // Width is capped at 25 and by the room that remains. On a very narrow editor an area
            // can end up with zero width, and DrawAction and RunAction then skip it.
            int width = Math.Min(Scale(25), Math.Max(0, right - EditorBounds.Left));
            right -= width;
            return new Rectangle(right, EditorBounds.Top + 1, width, EditorBounds.Height - 2);
        }

        public void Draw(Graphics graphics, ApplicationStyle palette, Point pointer, bool editing, bool focused)
        {
            TextRenderer.DrawText(graphics, Label.Text, owner.Font, labelBounds, palette.PanelForeColor,
                TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.HidePrefix | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            // While editing, only the label is painted.
            if (editing || EditorBounds.Width < 2)
                return;
            var shapeBounds = EditorBounds;
            // Shrinks the shape by one pixel so the right and bottom edges of the outline stay
            // inside EditorBounds.
            shapeBounds.Width--;
            shapeBounds.Height--;
            using var shape = DrawingUtils.GetRoundRectPath(shapeBounds, Scale(5));
            bool hovered = Editor.Enabled && EditorBounds.Contains(pointer);
            // The border colour prefers focus, then hover, then the normal colour. Hover counts
            // only when the editor is enabled.
            using (var background = new SolidBrush(hovered ? palette.TextBoxHoverBackgroundColor : palette.TextBoxBackgroundColor))
            using (var pen = new Pen(focused ? palette.TextBoxFocusedBorderColor : (hovered ? palette.TextBoxHoverBorderColor : palette.TextBoxBorderColor)))
            {
                graphics.FillPath(background, shape);
                graphics.DrawPath(pen, shape);
            }

            // The value text starts 6 pixels inside the left edge and ends 3 pixels before the
            // innermost action area.
            var valueBounds = Rectangle.FromLTRB(shapeBounds.Left + Scale(6), shapeBounds.Top, valueTextRight - Scale(3), shapeBounds.Bottom);
            if (valueBounds.Width > 0)
            {
                // NoPrefix shows ampersands in values literally. A multiline text box wraps its
                // words, and every other editor is drawn as one vertically centred line.
                var flags = TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
                    | (Editor is ThemedTextBox { Multiline: true } ? TextFormatFlags.WordBreak : TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                TextRenderer.DrawText(graphics, GetDisplayValue(), owner.Font, valueBounds, Editor.Enabled ? palette.TextBoxForeColor : palette.ButtonDisabledForeColor, flags);
            }
            // A null glyph makes DrawAction draw a down arrow instead of text.
            DrawAction(graphics, palette, dropdownBounds, pointer, null);
            DrawAction(graphics, palette, clearBounds, pointer, "×");
            DrawAction(graphics, palette, browseBounds, pointer, "⋯");
        }

        private void DrawAction(Graphics graphics, ApplicationStyle palette, Rectangle bounds, Point pointer, string glyph)
        {
            if (bounds.Width <= 0)
                return;
            if (Editor.Enabled && bounds.Contains(pointer))
            {
                // The hover highlight is inset by 1 pixel horizontally and 2 pixels vertically
                // inside the action area.
                var hover = Rectangle.Inflate(bounds, -1, -2);
                if (hover.Width > 0 && hover.Height > 0)
                    using (var brush = new SolidBrush(palette.MenuHoverColor1))
                        DrawingUtils.FillRoundRectangle(graphics, brush, hover, Scale(4));
            }
            var color = Editor.Enabled ? palette.PanelForeColor : palette.ButtonDisabledForeColor;
            if (glyph is null)
            {
                // The arrow is at most 12 scaled pixels and never larger than the area, and it is
                // centred in the area.
                int size = Math.Min(Scale(12), Math.Min(bounds.Width, bounds.Height));
                var arrow = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
                GarreTix.Ribbon.RibbonControl.CommonShapes.DrawDownArrow(graphics, color, arrow);
            }
            else
            {
                TextRenderer.DrawText(graphics, glyph, owner.Font, bounds, color,
                    TextFormatFlags.NoPadding | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>
        /// A DateTimePicker whose check box is unchecked shows nothing. A date shows in the current
        /// culture's short-date format, and a multi-value picker joins its item labels with ", ".
        /// </summary>
        private string GetDisplayValue() => Editor switch
        {
            ElementReferenceBox reference => reference.ReferenceName,
            TypePicker type => type.InspectorComboBox.Text,
            MultiValueComboBoxPicker picker => string.Join(", ", picker.SelectedItems.Select(item => item.Label)),
            DateTimePicker { ShowCheckBox: true, Checked: false } => "",
            DateTimePicker date => date.Value.ToString("d", CultureInfo.CurrentCulture),
            ThemedNumericUpDown numeric => numeric.Text,
            _ => Editor.Text
        };

        /// <summary>
        /// Gives the real buttons a flat look with the same glyphs that Draw paints, so the buttons
        /// match the painted row.
        /// </summary>
        public void PrepareEditor(ApplicationStyle palette)
        {
            StyleButton(browseButton, "⋯", palette);
            StyleButton(clearButton, "×", palette);
        }

        private static void StyleButton(Button button, string glyph, ApplicationStyle palette)
        {
            if (button is null) return;
            button.UseVisualStyleBackColor = false;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.FlatAppearance.MouseOverBackColor = palette.MenuHoverColor1;
            button.FlatAppearance.MouseDownBackColor = palette.MenuHoverColor1;
            button.BackColor = palette.TextBoxBackgroundColor;
            button.ForeColor = palette.TextBoxForeColor;
            button.Text = glyph;
        }
        /// <summary>
        /// Focuses the inner combo box when there is one, otherwise the editor itself.
        /// </summary>
        public void FocusEditor() => (comboBox ?? Editor).Select();
        /// <summary>
        /// Only one area can match, since the areas are carved side by side without overlap, and an
        /// empty area contains no point.
        /// </summary>
        public void RunAction(Point location)
        {
            if (clearBounds.Contains(location))
                clearButton?.PerformClick();
            else if (browseBounds.Contains(location))
                browseButton?.PerformClick();
            else if (dropdownBounds.Contains(location))
            {
                // The constructor sets at most one of comboBox and multiValuePicker, so only one
                // drop-down opens.
                comboBox?.ShowDropDown();
                multiValuePicker?.OpenDropDown();
            }
        }
        /// <summary>
        /// Scales a pixel value through ApplicationRenderer for the owner page; every size in this
        /// class passes through here.
        /// </summary>
        private int Scale(int value) => ApplicationRenderer.Scale(value, owner);
    }
}
