/*
 * Sets design-time behaviour for ExpandablePanelContainer: rubber-band drag selection is turned
 * off and the container is locked, so the designer offers no move or resize handles.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ElleRen.Controls.ExpandablePanel
{
    public class ExpandablePanelContainerDesigner
        : ScrollableControlDesigner
    {
        protected override bool EnableDragRect
        {
            get { return false; }
        }

        public override SelectionRules SelectionRules
        {
            get
            {
                return SelectionRules.Locked;
            }
        }
    }
}
