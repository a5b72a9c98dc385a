/*
 * A ContainerControl that uses double-buffered user painting; ExpandablePanel accepts only this
 * type as a child and lays it out below its title bar.
 */
using System.Windows.Forms;

namespace ElleRen.Controls.ExpandablePanel
{
    [System.ComponentModel.Designer(typeof(ExpandablePanelContainerDesigner))]
    public class ExpandablePanelContainer
        : ContainerControl
    {
        public ExpandablePanelContainer()
        {
            this.SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer,
                true
                );
        }
    }
}
