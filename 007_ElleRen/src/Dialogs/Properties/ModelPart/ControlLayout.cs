using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.ModelPart
{
    /// <summary>
    /// Leaf of the layout tree: places one control at the location it is given, inside its
    /// padding. An aligned control starts no further left than the widest start seen for its
    /// alignment index, so aligned controls of several rows line up.
    /// </summary>
    public class ControlLayout : LayoutComponent
    {
        public Control Control { get; }

        public ControlLayout(Control control)
        {
            Control = control;
        }

        public override Rectangle UpdateLayout(Point startLocation, int maxWidth)
        {
            if (!IsVisible())
            {
                Control.Visible = false;
                Bounds = new Rectangle(startLocation, Size.Empty);
                return Bounds;
            }

            int x = startLocation.X + Padding.Left;
            if (Aligned)
            {
                SetAlignmentOffset(AlignIndex, x);
                x = Math.Max(x, GetAlignmentOffset(AlignIndex));
            }
            Control.Visible = true;
            Control.Location = new Point(x, startLocation.Y + Padding.Top);

            Bounds = Rectangle.FromLTRB(startLocation.X, startLocation.Y, Control.Right + Padding.Right, Control.Bottom + Padding.Bottom);
            return Bounds;
        }
    }
}
