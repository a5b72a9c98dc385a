/*
 * A Field that lays itself out at its existing Bounds and offers no editor control, text or value,
 * returning null for each.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarreTix.Controls.FieldList
{
    public class ButtonField : Field
    {
        public override RectangleF CalculateLayout(Graphics g, RectangleF bounds)
        {
            // The bounds argument and graphics are ignored, so the layout never changes.
            return Bounds;
        }

        public override Control GetEditorControl()
        {
            return null;
        }

        public override string GetTextValue()
        {
            return null;
        }

        public override object GetValue()
        {
            return null;
        }
    }
}
