/*
 * Edits a Color. The editor area is drawn as a black-framed swatch, and clicking it opens a color
 * picker popup below that area. Each ColorChanged event from the popup goes straight to SetValue,
 * so the value changes while the user is still picking. NotifyTarget is told before the popup
 * opens and again when it closes, with a flag saying whether the close came from focus moving
 * elsewhere in the app or a click elsewhere in it.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Controls;
using GarreTix.Controls.Base;
using GarreTix.Controls.ColorCombo;
using GarreTix.Controls.MultiValuePicker;
using GarreTix.Common.Drawing;

namespace ElleRen.Dialogs.Styles.Properties
{
    public class ColorStylePropertyItem : StylePropertyItem
    {
        private Color selectedColor;

        public Color SelectedColor
        {
            get { return selectedColor; }
            set { selectedColor = value; }
        }

        public ColorStylePropertyItem(StylePropertyType type, string name, Color defaultColor) : base(type, name)
        {
            selectedColor = defaultColor;
        }

        protected override void SetAndValidateValue(object value)
        {
            selectedColor = (Color)value;
        }

        public override void Draw(Graphics g, StylePropertiesEditor control)
        {
            Rectangle editorRect = EditorBounds;
            ColorUtil.DrawColor(g, selectedColor, editorRect);
            g.DrawRectangle(Pens.Black, editorRect);
        }

        public override bool Click(Control control, Point location)
        {
            // Each click creates a new popup that starts from the current color and has its own
            // handlers attached.
            PopupWindow popupWindow = new PopupWindow(new ColorPickerControl(), selectedColor);
            // Scales the dropdown by the application's form zoom so that it matches the size of
            // the dialog.
            new Resizer(control) { Zoom = ApplicationDefaults.FormZoom }.ResizeDropDown(popupWindow);
            popupWindow.ColorChanged += popupWindow_ColorChanged;
            NotifyTarget.NotifyOpenContextMenu();
            ((ToolStripDropDown)popupWindow).Show(control, EditorBounds.X, EditorBounds.Bottom);
            ((ToolStripDropDown)popupWindow).Closing += popupWindow_Closing;
            return true;
        }

        void popupWindow_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Passes true only when the popup closed because focus changed or the app was clicked
            // elsewhere, and false for every other close reason.
            if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange || e.CloseReason == ToolStripDropDownCloseReason.AppClicked)
            {
                NotifyTarget.NotifyClosingContextMenu(true);
            }
            else
            {
                NotifyTarget.NotifyClosingContextMenu(false);
            }
        }

        void popupWindow_ColorChanged(object sender, ColorChangeEventArgs e)
        {
            SetValue(e.Color);
        }

        public override object GetValue()
        {
            return selectedColor;
        }
    }
}
