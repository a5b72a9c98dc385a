/*
 * Edits a bool as a 20 px checkbox drawn at the left edge of the editor area, centred vertically.
 * Every click on the item toggles the value through SetValue, whatever the location.
 */
using System.Drawing;
using System.Windows.Forms;
using GarreTix.Common.Gui.Rendering;

namespace ElleRen.Dialogs.Styles.Properties
{
    public class CheckStylePropertyItem : StylePropertyItem
    {
        private bool isChecked;

        public Rectangle CheckBounds
        {
            get { return new Rectangle(EditorBounds.X, EditorBounds.Y + (EditorBounds.Height - 20) / 2, 20, 20); }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        public CheckStylePropertyItem(StylePropertyType type, string name, bool defaultChecked) : base(type, name)
        {
            isChecked = defaultChecked;
        }

        public override bool Click(Control control, Point location)
        {
            // The click location is ignored, so clicking anywhere in the item toggles the box, not
            // only inside CheckBounds.
            SetValue(!IsChecked);
            return true;
        }

        protected override void SetAndValidateValue(object value)
        {
            // The value is cast to bool, so null or any other type throws.
            isChecked = (bool)value;
        }

        public override void Draw(Graphics g, StylePropertiesEditor control)
        {
            UIDrawingUtils.DrawCheckBox(g, CheckBounds, isChecked, false);
        }

        public override object GetValue()
        {
            return isChecked;
        }
    }
}
