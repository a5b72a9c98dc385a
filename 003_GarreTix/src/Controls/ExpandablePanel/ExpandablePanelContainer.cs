/*
 * A container control, double-buffered and custom-painted, which is the only child type an
 * expandable panel's control collection accepts.
 */
using System.Windows.Forms;

namespace GarreTix.Controls.ExpandablePanel
{
    public class ExpandablePanelContainer : ContainerControl
    {
        public ExpandablePanelContainer()
            : base()
        {
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
        }
    }
}
